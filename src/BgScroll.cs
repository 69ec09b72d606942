using UnityEngine;

/// <summary>
/// Scrolls this renderer's material texture horizontally to fake background motion.
/// </summary>
public class BgScroll : MonoBehaviour
{
    public float speed = 0.1f;
    Renderer rend;
    float offSet;
    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // The offset keeps growing without wrapping, so the texture must use repeat wrapping to
        // tile.
        offSet += speed * Time.deltaTime;
        rend.material.mainTextureOffset = new Vector2(offSet, 0);
    }
}
