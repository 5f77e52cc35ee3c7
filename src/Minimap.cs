using UnityEngine;
using System.Collections;

/// <summary>
/// Scrolls the map opposite to the player's movement since Start, turns the player arrow and places
/// up to four waypoint markers.
/// </summary>
public class Minimap : MonoBehaviour {
	
	public GameObject player; //heroi
	public GameObject playerMinimap; //watermark
	public float scale; // escala de distancia no minimapa
	public float correctionRotation; // correcao para girar o minimapa pro lado correto

	private Vector2 posInicialPlayer;
	private Vector2 posInicialMiniMap;
	private Vector2 posAtualPlayer;

    //Floors
    public GameObject floor0, floor1, floor2, floor3;
    private System.Collections.ArrayList lstFloor;

    //AWS Waypoint
    private GameObject[] waypoints;

    //Controle de update
    private float updateRate = 8.0f; // 8 updates por segundo
    private float nextUpdate = 0;
    private int ctd = 0;

	// Use this for initialization
	void Start () 
	{
		// The start positions are captured once, and every later offset is measured from them in
		// the world x/z plane.
		posInicialPlayer = new Vector2 (player.transform.position.x, player.transform.position.z);
		posInicialMiniMap = new Vector2(transform.position.x, transform.position.y);
		posAtualPlayer = new Vector2 (player.transform.position.x - posInicialPlayer.x, player.transform.position.z - posInicialPlayer.y);

        lstFloor = new System.Collections.ArrayList();
        lstFloor.Add(floor0);
        lstFloor.Add(floor1);
        lstFloor.Add(floor2);
        lstFloor.Add(floor3);

        waypoints = GameObject.FindGameObjectsWithTag("Minimap Waypoint");
	}
	
	// Update is called once per frame
	void Update () 
	{
		//update player position in relation to initial position
		posAtualPlayer.x = (player.transform.position.x - posInicialPlayer.x);
		posAtualPlayer.y = (player.transform.position.z - posInicialPlayer.y);

		//apply scale factor
		posAtualPlayer.x = -posAtualPlayer.x / scale;
		posAtualPlayer.y = posAtualPlayer.y / scale;

		//move minimap - too see the player move we move the minimap
		this.transform.position = new Vector3 (posInicialMiniMap.x + posAtualPlayer.x, posInicialMiniMap.y + posAtualPlayer.y, transform.position.z);
		
        //Rotate the arrow
		this.playerMinimap.transform.rotation = new Quaternion (player.transform.rotation.x, player.transform.rotation.z, player.transform.rotation.y, player.transform.rotation.w);

        //Calculate floors
        if (Time.time > nextUpdate)
        {
            // At 8 passes per second, the next pass comes 0.125 s later.
            nextUpdate = Time.time + 1 / updateRate;
            ctd++;

            // Every fourth pass, about every half second, re-reads the tagged waypoints. Passes in
            // between use the cached array.
            if(ctd % 4 == 0)
            {
                waypoints = GameObject.FindGameObjectsWithTag("Minimap Waypoint");
            }

            // Desliga todos os floors para ativar depois né
            for(int i = 0; i < 4; i++){

                GameObject floor = (GameObject) lstFloor[i];
                floor.SetActive(false);
                
                if(i < waypoints.Length)
                {
                    GameObject waypointItem = waypoints[i];
                    // Every object tagged "Minimap Waypoint" must carry a WaypointManager, or the
                    // visible check below fails.
                    WaypointManager scriptWaypoint = (WaypointManager)waypointItem.GetComponent("WaypointManager");

                    if (scriptWaypoint.visible)
                    {
                        floor.SetActive(true);

                        float posX = (waypointItem.transform.position.x - player.transform.position.x) / scale;
                        float posY = -(waypointItem.transform.position.z - player.transform.position.z) / scale;

                        // limitar dentro do minimapa + uma "folgura"
                        float limit = 0.55f;
                        posX = posX > limit ? limit : posX < -limit ? -limit : posX;
                        posY = posY > limit ? limit : posY < -limit ? -limit : posY;

                        // Exact comparison works because the clamp assigns limit itself. Markers
                        // pinned to the edge are drawn smaller, at 0.1 instead of 0.15.
                        if (Mathf.Abs(posX) == limit || Mathf.Abs(posY) == limit)
                        {
                            floor.transform.localScale = new Vector3(0.1f, 0.1f, 1);
                        }
                        else
                        {
                            floor.transform.localScale = new Vector3(0.15f, 0.15f, 1);
                        }

                        floor.transform.position = new Vector3(posX, posY, floor.transform.position.z);
                    }
                }
            }
        }
	}
}
