/*
 * Drives two background materials, chosen by object name. "BgObj" gets a random tint and, when
 * scroll is set, a sideways-scrolling texture that swaps to a random BgsObj entry each time the
 * offset passes another unit. "ColorBG" picks a texture from ColorBgs once at start.
 */
using UnityEngine;

public class BgCubes : MonoBehaviour
{
    public float speed;
    public Texture[] BgsObj;
    public Color[] startCol;
    public Texture[] ColorBgs;
    public bool scroll;
    float texOffset = 1f;
    // Use this for initialization
    void Start()
    {
        if (gameObject.name == "BgObj")
        {
            GetComponent<MeshRenderer>().material.color = startCol[Random.Range(0, startCol.Length)];
        }
        else if(gameObject.name == "ColorBG")
        {
            // Range(0, 5) gives 0 to 4, so the first texture has a 3 in 5 chance; otherwise one
            // from index 1 to the last is picked evenly.
            int random = Random.Range(0, 5);
            if(random == 0 || random == 1 || random == 2)
            {
                GetComponent<MeshRenderer>().material.mainTexture = ColorBgs[0];
            }
            else
            {
                GetComponent<MeshRenderer>().material.mainTexture = ColorBgs[Random.Range(1, ColorBgs.Length)];
            }

            // Only the third texture gets 8 by 6 tiling.
            if (GetComponent<MeshRenderer>().material.mainTexture == ColorBgs[2])
            {
                GetComponent<MeshRenderer>().material.mainTextureScale = new Vector2(8f, 6f);
            }

        }

    }

    // Update is called once per frame
    void Update()
    {

        if(scroll == true)
        {
            if (gameObject.name == "BgObj")
            {
                speed += Time.deltaTime / 8;
                GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(speed, 0);
                // The offset grows by 1/8 per second. Because texOffset starts at 1, swaps happen
                // as the offset passes 0.65, 1.65, 2.65 and so on.
                if (texOffset - 0.35f < GetComponent<MeshRenderer>().material.mainTextureOffset.x)
                {
                    UpdateTex();
                    texOffset += 1;
                }
            }
            else
            {
                // For other objects speed only decreases, and this script does not apply it there.
                speed -= Time.deltaTime / 5;
            }
        }


    }
    void UpdateTex()
    {
        GetComponent<MeshRenderer>().material.mainTexture = BgsObj[Random.Range(0, BgsObj.Length)];
    }

}
