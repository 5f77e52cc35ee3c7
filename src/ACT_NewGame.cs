/*
 * New-game button that loads the "Loading" scene when a touch begins over it.
 */
using UnityEngine;

public class ACT_NewGame : ACT_BUTTON
{
    override public void onBegan()
    {
        Application.LoadLevel("Loading");
    }
    override public void onMoving()
    {

    }
    override public void onEnded()
    {

    }
}
