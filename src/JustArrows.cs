/*
 * Lights seven arrows one after another, 0.1 seconds apart, then switches off all but the first
 * and repeats forever, giving a looping chase effect.
 */
using UnityEngine;
using System.Collections;

public class JustArrows : MonoBehaviour {

    public GameObject[] Arrows;

	void Start () {
        StartCoroutine(ArrowsLoading());

	}

    /// <summary>
    /// Each cycle takes 0.8 seconds, and Arrows needs at least seven entries. Index 0 is never
    /// switched off. At the end the coroutine starts a fresh copy of itself rather than looping.
    /// </summary>
    IEnumerator ArrowsLoading() {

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

        for (int j = 1; j < Arrows.Length; j++) {
            Arrows[j].SetActive(false);
        }
        StartCoroutine(ArrowsLoading());
    }
}
