/*
 * Animates a looping loading indicator. Start optionally switches the canvas to
 * screen-space-camera rendering and starts ArrowsLoading, which lights arrows 0 through 6 one
 * every 0.1 seconds, then clears all but the first and restarts itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class loadingScreen : MonoBehaviour {

    public GameObject[] Arrows;

    public Canvas CanvasGO;

    public bool NoCanvasChange;

	// Use this for initialization
	void Start ()
    {

        if (!NoCanvasChange)
        {

            CanvasGO.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;

        }

        StartCoroutine(ArrowsLoading());

	}

    IEnumerator ArrowsLoading()
    {
        yield return new WaitForSeconds(0.1f);
        Arrows[0].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Arrows[1].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Arrows[2].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Arrows[3].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Arrows[4].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Arrows[5].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Arrows[6].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        // Starting at 1 leaves arrow 0 lit between cycles. Arrows needs at least seven entries,
        // and each cycle lasts 0.8 seconds.
        for (int i = 1; i < Arrows.Length; i++)
        {
            Arrows[i].SetActive(false);

        }

        StartCoroutine(ArrowsLoading());

    }
}
