/*
 * Holds a level's name and its speed settings (minimum, maximum, increase), fixed at construction,
 * plus a growing list of Flow objects added through AddFlow.
 */
using UnityEngine;
using System.Collections;

public class Level {

	// VARIABILI
	private float m_fSpeedMin;
	private float m_fSpeedMax;
	private float m_fSpeedIncreasing;

	private string m_sName;
	/// <summary>
	/// Keeps flows in insertion order; Flows returns this same list, so callers can change it
	/// directly.
	/// </summary>
	private ArrayList m_aFlows;


	// PROPIETà
	public float SpeedMin{get{return m_fSpeedMin;}}
	public float SpeedMax{get{return m_fSpeedMax;}}
	public float SpeedIncreasing{get{return m_fSpeedIncreasing;}}
	public ArrayList Flows{get{return m_aFlows;}}


	// COSTRUTTORI
	public Level(string iName, float iSpeedMin, float iSpeedMax ,float iSpeedIncreasing){
		m_fSpeedMax = iSpeedMax;
		m_fSpeedMin = iSpeedMin;
		m_fSpeedIncreasing = iSpeedIncreasing;

		m_sName = iName;
		m_aFlows = new ArrayList();
	}

	// METODI PUBBLICI
	public void AddFlow(Flow iFlow){
		m_aFlows.Add(iFlow);
	}

}
