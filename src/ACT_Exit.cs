/*
 * Exit button that only logs a message when a touch begins over it.
 */
using UnityEngine;

public class ACT_Exit : ACT_BUTTON
{
    override public void onBegan()
    {
        Debug.Log("oi Exit!");
    }
    override public void onMoving()
    {

    }
    override public void onEnded()
    {

    }
}
