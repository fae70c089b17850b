/*
 * Holds a result code, which defaults to -1, an id, its key and a message.
 */
using UnityEngine;


public class GetUserKey_Data
{
    public int resultCode =-1;
    public string id = null;
    public string id_key = null;
    public string resultMsg = null;
}
