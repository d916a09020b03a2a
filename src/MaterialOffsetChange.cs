/*
 * Scrolls the renderer's main texture by setting its offset each frame to elapsed time times
 * scrollSpeed on the chosen axes.
 */
using UnityEngine;

public class MaterialOffsetChange : MonoBehaviour
{

    public float scrollSpeed = 0.5f;
    public Renderer rend;
    public bool Xaxis;
    public bool Yaxis;
    public bool DownToTop;
    private float Xoffset;
    private float Yoffset;
    // Use this for initialization
    void Start()
    {
        rend = GetComponent<Renderer>();

    }

    // Update is called once per frame
    void Update()
    {
        if (Yaxis && Xaxis)
        {
            // With both axes set, DownToTop is ignored and both offsets grow together; a speed of
            // 0.5 at 4 s gives (2, 2).
            Xoffset = Time.time * scrollSpeed;
            Yoffset = Time.time * scrollSpeed;

        }
        else if (Xaxis)
        {
            Xoffset = Time.time * scrollSpeed;
        }
        else if (Yaxis)
        {
            if (DownToTop)
            {

                Yoffset = (Time.time * scrollSpeed) * -1;
            }
            else
            {
                Yoffset = Time.time * scrollSpeed;
            }
        }
        // With neither axis set, both offsets stay at 0.
        rend.material.SetTextureOffset("_MainTex", new Vector2(Xoffset, Yoffset));
    }
}
