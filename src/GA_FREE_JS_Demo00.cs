/*
 * Disables automatic GUI animation, then slides a named panel in, holds it, slides it out and
 * loads the next demo scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

    [System.Serializable]
    public class GA_FREE_JS_Demo00 : MonoBehaviour
    {
        void Awake()
        {
            if (enabled)
                GUIAnimSystemFREE.Instance.m_AutoAnimation = false;
        }

        void Start()
        {
            StartCoroutine(ShowText(1.0f));
        }

        void Update()
        {
        }

        public IEnumerator ShowText(float Delay)
        {
            GameObject go;

            go = GameObject.Find("Panel (Middle Center)");
            if (go)
                GUIAnimSystemFREE.Instance.MoveIn(go.transform, true);

            yield return new WaitForSeconds(3);

            if (go)
                GUIAnimSystemFREE.Instance.MoveOut(go.transform, true);

            // Start passes 1.0, so this waits 0.5 seconds before the scene switch.
            yield return new WaitForSeconds(Delay / 2);





            SceneManager.LoadScene("GA FREE JS - Demo01 (960x600px)");
        }
    }
