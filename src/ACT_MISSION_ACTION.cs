/*
 * Loads missionName on touch begin only if idMission is at most the base class's
 * PlayerPrefs-derived unlockedMission. Otherwise it logs the running click count.
 */
using UnityEngine;

public class ACT_MISSION_ACTION : ACT_BUTTON
{
    public string missionName;
    override public void onBegan()
    {
        // Rises on every frame onBegan fires, not once per tap.
        clickCount++;

        if (idMission <= unlockedMission)
        {
            Application.LoadLevel(missionName);
        }
        else
        {
            Debug.Log(clickCount + " Pode carregar: false");
        }
    }
    override public void onMoving()
    {

    } 
    override public void onEnded()
    {
    }
}
