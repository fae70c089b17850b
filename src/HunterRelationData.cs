/*
 * Holds one animal's relation codes, keyed by the other animal's name.
 */
using UnityEngine;
using System.Collections.Generic;

public class HunterRelationData
{
    public Dictionary<string, int> relationDic = new Dictionary<string, int>();

    public HunterRelationData()
    {
    }
}
