/*
 * Stores a score and a name in static fields, then starts a web request that carries both as
 * URL-escaped query parameters. Null values are sent as empty strings.
 */
using UnityEngine;

public class RemoteConnection 
{
	static string m_Score;
	static string m_Name;
	
	public static void SaveScore(string i_Score, string i_Name)
	{
		m_Name = i_Name;
		m_Score = i_Score;
		
		SaveScoreOnDb();
	}

	static void SaveScoreOnDb(){
		string url =  "http://www.scoreboard.example/nks/save_data.php?score=" + WWW.EscapeURL(m_Score ?? string.Empty) +"&name=" + WWW.EscapeURL(m_Name ?? string.Empty);
		WWW request = new WWW (url);
	}
}
