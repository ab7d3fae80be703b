/*
 * Configures a button from one key string: the text after the first underscore becomes its label,
 * and the text before it picks the background texture loaded from Resources.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _ButtonSYQC_S : MonoBehaviour
{
    private string strSYQC;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Example: "K_Tag" shows "Tag" and loads "Texture/SYQCTX/K". The path must contain an
    /// underscore, because otherwise the prefix Substring gets length -1 and throws.
    /// </summary>
    public void SetSYQC(string path)
    {
        strSYQC = path;

        Text txt = Lab3D.GetChildGameObjectStartsWith(gameObject, "TX").GetComponent<Text>();
        Image ig = gameObject.GetComponent<Image>();

        //文字
        txt.text = path.Substring(path.IndexOf("_") + 1, path.Length - path.IndexOf("_") - 1);

        //背景图
        Texture2D tex2d = (Texture2D)Resources.Load("Texture/SYQCTX/" + path.Substring(0, path.IndexOf("_")));
        ig.sprite = Sprite.Create(tex2d, new Rect(0.0f, 0.0f, tex2d.width, tex2d.height), new Vector2(0.5f, 0.5f), 500.0f);
    }
}
