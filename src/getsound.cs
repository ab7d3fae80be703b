/*
 * Moves the xiaoren transform in step with the audio spectrum, but only while music plays and the
 * static xiaoren_box flag, set by the xiaoren collision script, is true. Each frame it sums the
 * spectrum and applies the slider value to the volume. Depending on whether this object is near
 * xiangzi or near xiaoren, it then jitters and lifts xiaoren, and finally tips it over once with
 * iTween.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class getsound : MonoBehaviour
{

    public Transform P1;
    public AudioClip theSound;
    public float bili;
    public Transform xiangzi;
    public Transform xiaoren;
    public static bool xiaoren_box;
    private float Power;
    private bool IsZhan = true;
    public Slider sd;
    public float yy;
    private AudioSource Music;

    void Start()
    {

        // Static fields survive scene reloads such as the one in Again, so the flag is reset here.
        xiaoren_box =false;
        Music = GetComponent<AudioSource>();
    }


    void Update()
    {
        float[] fqdata = AudioListener.GetSpectrumData(128, 0, FFTWindow.BlackmanHarris);

        // Despite its name, this holds the sum of all 128 bins, not their average.
        float mean = 0;
        for (int i = 0; i < 128; i++)
        {

            mean += fqdata[i];
        }

        Music.volume = sd.value;

        if (Vector3.Distance(transform.position, xiangzi.position) < 0.1f)
        {
            if (xiaoren_box == true && Music.isPlaying == true)
            {
                Quaternion rot = xiaoren.transform.localRotation;
                // Before the tip, x is below 10, so the lift goes along local y; after RotateTo
                // sets x to 272, movement switches to local z.
                if (rot.eulerAngles.x < 10f)
                {
                    xiaoren.Translate(new Vector3(sd.value * Random.Range(-0.001f, 0.001f), (sd.value * mean * bili), sd.value * Random.Range(-0.001f, 0.001f)));

                    // Power only builds while the slider sits exactly at 1, and any other value
                    // resets it, so 2 seconds of full volume are needed before the one-time tip.
                    if (sd.value != 1f)
                    {
                        if (IsZhan == true)
                        {
                            Power = 0f;
                        }
                    }
                    else if (IsZhan == true)
                    {
                        Power += Time.deltaTime;
                        if (Power > 2f)
                        {
                            iTween.RotateTo(xiaoren.gameObject, new Vector3(272f, 0f, 0f), 0.2f);
                            IsZhan = false;
                        }
                    }
                }
                else
                {
                    xiaoren.Translate(new Vector3(sd.value * Random.Range(-0.001f, 0.001f), sd.value * Random.Range(-0.001f, 0.001f), (sd.value * mean * bili)));
                }
            }
        }
        else if (Vector3.Distance(transform.position, xiaoren.transform.position) < 0.1f)
        {
            if (xiaoren.transform.position.y > 0.12f && xiaoren_box == true && Music.isPlaying == true)
            {
                xiaoren.Translate(new Vector3(sd.value * Random.Range(-0.001f, 0.001f), (sd.value * mean * bili), sd.value * Random.Range(-0.001f, 0.001f)));

                if (IsZhan == true)
                {
                    Power += Time.deltaTime;
                    if (Power > 0.5f)
                    {
                        iTween.RotateTo(xiaoren.gameObject, new Vector3(272f, 0f, 0f), 0.2f);
                        IsZhan = false;
                    }
                }
            }
        }
    }

    public void Again()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
