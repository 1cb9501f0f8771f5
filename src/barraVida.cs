using System;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;

[Serializable]
public class barraVida : MonoBehaviour
{
    public float muerte;
    public GameObject kaijuAnimaciones;
    public GameObject gameBrain;

    public virtual IEnumerator Damage(float dam)
    {
        // muerte is both the saved score and the bar's x scale; 1.0 fills it, e.g. four hits of
        // 0.25.
        muerte += dam;
        GetComponent<RectTransform>().localScale = new Vector3(muerte, 1f, 1f);
        PlayerPrefs.SetFloat("score", muerte);
        // Only the hit that fills the bar starts the win sequence; later hits do not repeat it.
        if (!(muerte < 1.0f) && muerte - dam < 1.0f)
        {
            kaijuAnimaciones.SendMessage("Stop");
            gameBrain.SendMessage("Win");
            yield return new WaitForSeconds(5f);
            SceneManager.LoadScene("Win");
        }
    }

    public virtual void Start() => GetComponent<RectTransform>().localScale = new Vector3(0f, 1f, 1f);
}
