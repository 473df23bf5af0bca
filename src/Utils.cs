/*
 * Static helpers that center items in equal slots of a rectangle and classify a horizontal touch
 * position into screen thirds.
 */
using UnityEngine;

public class Utils 
{	
	public enum SCREEN_POSITION
	{
		SP_MIDDLE_DOWN
	};
	
	/// <summary>
	/// Slots are counted from 1. For example, a rect with x 0 and width 300, split into 3 slots,
	/// with an item width of 20 and slot 2, gives 200 - 50 - 10 = 140.
	/// </summary>
	public static float GetXRelativePosition(Rect iRefRect, float iWidth, int iNumOfSlots,int iCurrentPos)
	{
		float newWidth = iRefRect.width / iNumOfSlots;		
		float leftpos = newWidth * iCurrentPos - newWidth * 0.5f;		
		return leftpos - iWidth * 0.5f  + iRefRect.x;		
	}
	
	public static float GetYRelativePosition(Rect iRefRect, float iHeight, int iNumOfSlots,int iCurrentPos)
	{
		float newHeight = iRefRect.height / iNumOfSlots;		
		float ytop = newHeight * iCurrentPos - newHeight * 0.5f;		
		return ytop - iHeight * 0.5f  + iRefRect.y;		
	}
	
	public static float GetXRelativePositionWithFixedLenght(Rect iRefRect, float iRectWidth, float iWidth, int iNumOfSlots,int iCurrentPos)
	{
		float newWidth = iRectWidth / iNumOfSlots;		
		float leftpos = newWidth * iCurrentPos - newWidth * 0.5f;		
		return leftpos - iWidth * 0.5f  + iRefRect.x;		
	}
	
	public static float GetYPosition(SCREEN_POSITION iPosition)
	{
		float ypos = 0;
		switch(iPosition)
		{
			case SCREEN_POSITION.SP_MIDDLE_DOWN:
				// SP_MIDDLE_DOWN sits three quarters of the way down the screen: a height of 800
				// gives 800 - 200 = 600.
				ypos = Screen.height - Screen.height * 0.5f * 0.5f;
			break;
		}
		return ypos;
	}
	
	public static bool IsTouchingLeftScreen(float iPosition)
	{
		return iPosition < Screen.width / 3;
	}
	
	public static bool IsTouchingCenterScreen(float iPosition)
	{
		return (iPosition > Screen.width / 3) && (iPosition < Screen.width / 3 * 2);		
	}
	
	public static bool IsTouchingRightScreen(float iPosition)
	{
		return iPosition >  Screen.width / 3 * 2 ;		
	}
	
}
