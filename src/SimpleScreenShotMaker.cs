/*
 * Captures screenshots on a key press. For each configured resolution, LateUpdate renders every
 * camera in m_cCameras into its own texture and layers the later images over the first camera's.
 * It encodes the result as PNG or JPG and writes it to a timestamped file under m_sPath. Time
 * scale is zero during each capture. SaveScreenShot is a single-camera variant that uses this
 * object's Camera and always encodes PNG.
 */
using UnityEngine;
using System;
using System.IO;

public class SimpleScreenShotMaker : MonoBehaviour {
	
	public enum ENCODE_TYPE
	{
		JPG,
		PNG
	};
	
	public string m_sPath = "/Users/player/Desktop/";
	public KeyCode m_kKeyToPressToSave = KeyCode.S;
						  
	public Camera[] m_cCameras;		
	public Vector2[] m_vScreenResolutions;		
	public ENCODE_TYPE m_enEncodeType;
	
	Texture2D[] m_textTextures;
	
	/// <summary>
	/// Names look like screen_1920x1080_ followed by the time as yyyy-MM-dd_HH-mm-ss. m_sPath is
	/// prefixed as is, so it must end with a separator. Two captures of the same size within one
	/// second overwrite each other.
	/// </summary>
	string ScreenShotName(int width, int height) {
			
		string custom_filetype = "jpg";
		if(m_enEncodeType == ENCODE_TYPE.JPG)
		{
			custom_filetype = "jpg";
		}else if(m_enEncodeType == ENCODE_TYPE.PNG)
		{
			custom_filetype = "png";
		}		

		return string.Format(m_sPath + "screen_{0}x{1}_{2}." + custom_filetype, 
		                     width, height, 
		                     System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
	}
	
	 void SaveScreenShot(int width, int height) {
        var rt = new RenderTexture(width, height, 24);
        GetComponent<Camera>().targetTexture = rt;
        var screenShot = new Texture2D(width, height, TextureFormat.RGB24, false);
        GetComponent<Camera>().Render();
        RenderTexture.active = rt;
        screenShot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        GetComponent<Camera>().targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        byte[] _bytes = screenShot.EncodeToPNG();
        var filename = ScreenShotName(width, height);
        System.IO.File.WriteAllBytes(filename, _bytes);
        Debug.Log(string.Format("Took screenshot to: {0}", filename));
    }
	
	 void SaveAndMergeScreenShot(int width, int height) {
		// Pauses game time while capturing and restores the previous scale at the end, even when
		// the capture fails.
		float fPreviousTimeScale = Time.timeScale;
		Time.timeScale = 0;
		try
		{
		
		// One texture per camera, in array order; the first becomes the base that the others are
		// merged onto.
		m_textTextures = new Texture2D[m_cCameras.Length];
		
		int count = 0;
		foreach(Camera cameraToUse in m_cCameras)
		{		
        	var rt = new RenderTexture(width, height, 24);	
        	cameraToUse.targetTexture = rt;
        	var screenShot = new Texture2D(width, height, TextureFormat.ARGB32, false);
        	cameraToUse.Render();
        	RenderTexture.active = rt;
        	screenShot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
			screenShot.Apply();
				
			m_textTextures[count] = screenShot;
								        	
        	m_cCameras[count].targetTexture = null;
        	RenderTexture.active = null;
        	Destroy(rt);       	
			
			count ++;
		}
		
		// Needs at least one camera: with an empty array this index throws, and the finally block
		// still restores the time scale.
		Texture2D screenShot1 = m_textTextures[0];
		
		if(m_textTextures.Length > 1)
		{
		  for(int i = 1; i < m_textTextures.Length;i++)
		  {
			  Texture2D screenShotBg = m_textTextures[i];
			  
			  Color[] pixels = screenShot1.GetPixels();
			  Color[] pixels2 = screenShotBg.GetPixels();
			  // A later camera's pixel replaces the base pixel when its alpha exceeds 0.3.
			  // Otherwise it is added component by component, alpha included, so base
			  // (0.2,0.2,0.2,1) plus overlay (0.1,0,0,0.2) gives (0.3,0.2,0.2,1.2).
			  for(int k = 0; k < pixels.Length; k++)
			  {
				  if(pixels2[k].a > 0.3f)
				  {
				    pixels[k] = pixels2[k];
				  }
				  else
				  {
				    pixels[k] += pixels2[k];
				  }
			  }
			  
			   screenShot1.SetPixels(pixels);
			   screenShot1.Apply();
		  }			    
        }
		
		byte[] _bytes;
		
		// Only PNG is tested here; every other value, JPG included, is encoded as JPG.
		if(m_enEncodeType == ENCODE_TYPE.PNG)
		{
		  _bytes = screenShot1.EncodeToPNG();
		}else
		{
		  _bytes = screenShot1.EncodeToJPG();	
		}
		
		// The per-camera textures, including screenShot1, are destroyed here, so the encoded bytes
		// must already exist.
		foreach(Texture2D texture in m_textTextures)
		{
		  Destroy(texture);
		}
		
        var filename = ScreenShotName(width, height);
        System.IO.File.WriteAllBytes(filename, _bytes);
        Debug.Log(string.Format("Took screenshot to: {0}", filename));
		}
		finally
		{
			Time.timeScale = fPreviousTimeScale;
		}
    }
	
	void LateUpdate () {
	
		if( Input.GetKeyDown( m_kKeyToPressToSave ) ) {
			
			// Each resolution pair is truncated to integers and captured in turn, all within the
			// same frame.
			for(int i = 0; i < m_vScreenResolutions.Length ; i++)
			{
				int width = (int)m_vScreenResolutions[i].x;
				int height = (int)m_vScreenResolutions[i].y;
				
				SaveAndMergeScreenShot( width, height );
			}
	    }
		
	}
}
