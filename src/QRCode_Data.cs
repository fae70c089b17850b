/*
 * Carries a state, a result code and a result message as public fields.
 */
using UnityEngine;

public class QRCode_Data
{
    public int state;
    public int resultCode;
    public string resultMsg;
}
