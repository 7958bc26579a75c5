/*
 * Scrolls a texture by adding uvAnimationRate times the frame time to an offset in LateUpdate. The
 * offset is written to the chosen material slot only while the renderer is enabled, and Update
 * also writes it to the main texture.
 */
using UnityEngine;

public class AnimateTexture: MonoBehaviour
{
	public int materialIndex = 0;
	public Vector3 uvAnimationRate = new Vector3( 1.0f, 0.0f, 0.0f );
	public string textureName = "_MainTex";
 
	Vector3 uvOffset = Vector3.zero;
	Renderer renderer;
 
	void Start()
	{
		renderer = gameObject.GetComponent<Renderer>();
	}
	
	void Update()
	{
		renderer.material.SetTextureOffset ("_MainTex", uvOffset);
		
	}
 
	void LateUpdate() 
	{
		// With the default rate of (1, 0, 0), the offset grows by one full texture width per
		// second along U.
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if( renderer.enabled )
		{
			renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
		}
	}
}
