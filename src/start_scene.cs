/*
 * Fades a black Image from opaque to clear, then hides it; OnClick loads the scene P1_1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class start_scene : MonoBehaviour {

    public Image fade;

    private float fades = 1f;
    private float time;

    void Start()
    {
     
    }

    void Update()
    {
        time += Time.deltaTime;

        // Each step needs more than 0.01 s, so at 60 frames a second it runs every frame and the
        // 100 steps take about 1.7 s.
        if(fades > 0 && time > 0.01f)
        {
            fades -= 0.01f;
            fade.color = new Color(0, 0, 0, fades);

            time = 0f;
        }
        else if(fades <= 0)
        {
            fade.gameObject.SetActive(false);
            time = 0f;
        }
    }

    public void OnClick()
    {
        SceneManager.LoadScene("P1_1");
    }

    /// <summary>
    /// Raises the fade object's CanvasGroup alpha by half of each frame's time, reaching 1 in about
    /// two seconds, then turns interaction off; the object needs a CanvasGroup.
    /// </summary>
    IEnumerator FadeOut()
    {
        while (fade.GetComponent<CanvasGroup>().alpha < 1)
        {
            fade.GetComponent<CanvasGroup>().alpha += Time.deltaTime / 2;
            yield return null;
        }
        fade.GetComponent<CanvasGroup>().interactable = false;
        yield return null;
    }
}
