/*
 * Every 0.25 s, turns the minimap with the hero's yaw and places up to 15 preassigned markers at
 * each "Enemy"-tagged object's offset from the hero. Offsets are scaled by 1/100 and held to a
 * radius of 5. All markers are hidden first and only one per enemy found is shown again. Enemies
 * beyond the fifteenth are skipped.
 */
using UnityEngine;
using System.Collections;

public class CalculateMiniMapa : MonoBehaviour {

    public Transform heroi;
    public Transform heroiMinimap;

    public System.Collections.ArrayList miniInimigos;
    public System.Collections.ArrayList inimigos;

    public GameObject ini0, ini1, ini2, ini3, ini4, ini5, ini6, ini7, ini8, ini9, ini10, ini11, ini12, ini13, ini14;
    
    /// <summary>
    /// The next update comes 1/4 = 0.25 s later.
    /// </summary>
    private float updateRate = 4.0f; // 4 updates per sec.
    private int frameCount = 0;
    private float nextUpdate = 0;

	// Use this for initialization
	void Start () 
    {
        inimigos = new ArrayList();
        miniInimigos = new System.Collections.ArrayList();

        // The list order gives the marker slots. All 15 fields must be assigned, since the hide
        // loop casts and uses every slot.
        miniInimigos.Add(ini0);
        miniInimigos.Add(ini1);
        miniInimigos.Add(ini2);
        miniInimigos.Add(ini3);
        miniInimigos.Add(ini4);
        miniInimigos.Add(ini5);
        miniInimigos.Add(ini6);
        miniInimigos.Add(ini7);
        miniInimigos.Add(ini8);
        miniInimigos.Add(ini9);
        miniInimigos.Add(ini10);
        miniInimigos.Add(ini11);
        miniInimigos.Add(ini12);
        miniInimigos.Add(ini13);
        miniInimigos.Add(ini14);
	}
	
	// Update is called once per frame
	void Update () 
    {
        // With no hero, markers keep their last positions and visibility.
        if (heroi == null)
            return;

		frameCount++;		
		if (Time.time > nextUpdate) 
        {
			nextUpdate = Time.time + 1 / updateRate;
			frameCount = 0;

            // rotacionando o minimapa de acordo c camera do heroi
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, heroi.transform.eulerAngles.y);

            // posicionando todos os inimigos
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
            int i = 0;
            float limit = 5;

            // Fixed at 15 to match the entries added in Start.
            for (int e = i; e < 15; e++)
            {
                ((GameObject)miniInimigos[e]).SetActive(false);
            }

            foreach (GameObject enemy in enemies) 
            {
                if (i >= miniInimigos.Count)
                    break;

                // distancia x, y do heroi para o inimigo
                float x1 = (enemy.transform.position.x - heroi.transform.position.x);
                float y1 = (enemy.transform.position.z - heroi.transform.position.z);

                // "escalando" a distancia para o minimapa
                x1 = x1 / 100;
                y1 = y1 / 100;  

                // travando no limite do minimapa, na mesma direcao
                float maior = Mathf.Max(Mathf.Abs(x1), Mathf.Abs(y1));
                x1 = maior > limit ? x1 * limit / maior : x1;
                y1 = maior > limit ? y1 * limit / maior : y1;

                // pegando o objeto do minimapa e jogando pra posicao 2d calculada
                GameObject marker = ((GameObject)miniInimigos[i]);
                marker.SetActive(true);

                float angle = 0;

                // Clamping the larger axis can still leave the point outside radius 5. For (5,
                // 1.25) the distance is about 5.15.
                float dist = Vector2.Distance(new Vector2(0, 0), new Vector2(x1, y1));

                if(dist > limit){

                    // Vector2.Angle is unsigned (0 to 180 degrees), so the sign of y1 is restored
                    // below. (5, 1.25) gives about 14.04 degrees, placed at (4.85, 1.21) on the
                    // circle.
                    angle = Vector2.Angle(new Vector2(1, 0), new Vector2(x1, y1)); // em graus
                    angle = angle * (Mathf.PI / 180f); // em radianos

                    int sinal = 1;
                    if(y1 < 0) 
                        sinal = -1;

                    x1 = limit * Mathf.Cos(angle);
                    y1 = sinal * (limit * Mathf.Sin(angle));

                }
                
                float markerHeight = 0.2f;

                // The 2D offset goes into local x and z. Local y lifts the marker 0.2 above the
                // map.
                Vector3 posnovo = new Vector3(x1, markerHeight, y1);
                marker.SetActive(true);
                
                marker.transform.localPosition = posnovo;
                
                i += 1;
            }
		}
	}
}
