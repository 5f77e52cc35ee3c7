using UnityEngine;
using System.Collections;

public class LoadingSurvive : MonoBehaviour
{
    public TextMesh completion;
    public GameObject bar;
    private bool ended;

    IEnumerator Start()
    {
        ended = false;
        AsyncOperation async = Application.LoadLevelAsync("Survive");
        while (!async.isDone)
        {
            int valor = (int)(async.progress * 100);
            completion.text = "Loading game... " + valor + " %";

            // position and scale
            valor = valor < 1 ? 1 : valor;
            // Integer math truncates, so the width steps from 1 to 15. At
            // 50% it is 1 + 700/100 = 8.
            bar.transform.localScale = new Vector3(1 + (valor * 14/100), 1, 1);

            yield return null;
        }
        ended = true;
    }
}
