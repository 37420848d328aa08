/*
 * Deletes the saved score file in the persistent data folder when the object is clicked.
 */
using UnityEngine;
using System.IO;

public class ButtonReset : MonoBehaviour
{
	private string pathScoreData = string.Empty;
	
	private void Start () {
        pathScoreData = Application.persistentDataPath + "/score.dat";
	}
	
	private void OnMouseDown()
	{
		if (File.Exists(pathScoreData)) 
		{
			File.Delete(pathScoreData);
		}
	}
}
