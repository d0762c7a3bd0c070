/*
 * Scrolls the main texture by adding scrollSpeed times frame time to an offset each frame.
 */
using UnityEngine;

public class ScrollTexture : MonoBehaviour 
{
    public Vector2 scrollSpeed;
    private Vector2 currentOffset;

	void Update()
	{
        currentOffset += scrollSpeed * Time.deltaTime;

        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", currentOffset);     
	}
}
