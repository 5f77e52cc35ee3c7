/*
 * Loads the scene named by missionName when a touch begins over this object, without checking the
 * unlock level. This unlockedMission hides the base class field and is not read here.
 */
using UnityEngine;

public class ACT_MISSION : ACT_BUTTON
{
    public string missionName;
    public GameObject locker;
    public static int unlockedMission = 1;
    override public void onBegan()
    {
        Application.LoadLevel(missionName);
    }
    override public void onMoving()
    {

    } 
    override public void onEnded()
    {
    }
}
