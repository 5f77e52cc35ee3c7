/*
 * More-games button that only logs a message when a touch begins over it.
 */
using UnityEngine;

public class ACT_MoreGames : ACT_BUTTON
{
    override public void onBegan()
    {
        Debug.Log("oi More Games!");
    }
    override public void onMoving()
    {

    }
    override public void onEnded()
    {

    }
}
