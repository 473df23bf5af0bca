/*
 * Plays flipbook animations by swapping a GameObject's renderer main texture through the frames of
 * an AnimationSheet, an ordered list of textures. SetAnimation must run before UpdateAnimation,
 * and each UpdateAnimation call advances at most one frame once the per-frame interval has passed.
 */
using System.Collections;
using UnityEngine;

public class AnimationSheet
{
	string m_sName;
	private ArrayList m_aTextures;

	public AnimationSheet(string iName)
	{
		m_sName = iName;
		m_aTextures =  new ArrayList();
	}
	
	public ArrayList Textures
	{
		get
		{
			return m_aTextures;
		}
	}
	
	public void AddTextureToAnimation(Texture2D iTexture)
	{
		m_aTextures.Add(iTexture);
	}
	
	public void Clear()
	{
		m_aTextures.Clear();
	}
}
//-------------------------------------------------------------------------
public class AnimationSpriteManager
{
	GameObject m_goToAnimate;
	ArrayList  m_aAnimations;
	bool m_bIsLoop;
	bool m_bIsAnEnded;
	float m_fAnimTime;
	float m_fAnimNext;
	int m_iAnCount;
	AnimationSheet m_asCurrentAn;
	
	public AnimationSpriteManager(GameObject iGoToAnimate)
	{
		m_goToAnimate = iGoToAnimate;
		m_aAnimations = new ArrayList();
	}
	
	public bool IsAnimationEnded
	{
		get
		{
			return m_bIsAnEnded;
		}
	}
	
	public void SetAnimation(AnimationSheet iAnSheet, float iDuration, bool iLoop)
	{
		m_bIsLoop = iLoop;
		// Per-frame interval: a 1 second duration over 4 textures gives 0.25 s per frame. The
		// sheet must hold at least one texture, because frame 0 is shown right away.
		m_fAnimTime = iDuration / iAnSheet.Textures.Count;
		m_iAnCount = 0;
		
		m_asCurrentAn = iAnSheet;
		m_goToAnimate.GetComponent<Renderer>().material.mainTexture = m_asCurrentAn.Textures[m_iAnCount] as Texture2D;
		
		m_bIsAnEnded = false;
	}
	
	public void UpdateAnimation()
	{
		if(Time.time > m_fAnimNext)
		{
			m_fAnimNext = Time.time + m_fAnimTime;
			
			// On the last frame, a looping animation wraps to frame 0, while a one-shot sets the
			// ended flag and keeps showing the last frame.
			if(m_iAnCount >= (m_asCurrentAn.Textures.Count - 1))
			{
				if(m_bIsLoop)
				{
					m_iAnCount = 0;
				}
				else
				{
				    m_bIsAnEnded = true;
				}
				
			}
			else
			{
				m_iAnCount++;
			}
			
			m_goToAnimate.GetComponent<Renderer>().material.mainTexture = m_asCurrentAn.Textures[m_iAnCount] as Texture2D;
		}
	}
	
	public void AddAnimation(AnimationSheet iAnimation)
	{
		m_aAnimations.Add(iAnimation);
	}
	
	public void ClearAnimation()
	{
		m_aAnimations.Clear();
	}
}
