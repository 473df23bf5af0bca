/*
 * Key-value bag for message arguments. PutArgment overwrites an existing key, and GetArgment on a
 * key that was never put throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObserverArgments 
{
	public enum ARG_KEY 
	{
		ARG_POINTSTAKEN,
		ARG_PERFECTCOUNT,
		ARG_TOOSLOWCOUNT,
		ARG_MONEYCURRENT,
		ARG_MONEYTAKEN,
	}

	Dictionary<ARG_KEY, System.Object> m_dDictionary = new Dictionary<ARG_KEY, object>();
	
	public void PutArgment(ARG_KEY iArgKey, System.Object iArg)
	{
		m_dDictionary[iArgKey] = iArg;
	}
	
	public System.Object GetArgment(ARG_KEY iArgKey)
	{
		return m_dDictionary[iArgKey];
	}
}
