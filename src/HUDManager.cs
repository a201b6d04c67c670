/*
 * Loads the player's save file for a menu screen, reads the chosen ball and smile indices from
 * PlayerPrefs into the faces and smiles flags, and switches between the face and level panels.
 * Start and LoadData both reload the file from persistentDataPath with the same path. Click loads
 * scene 0 and then saves data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HUDManager : MonoBehaviour
{
	public GameObject face;
	public GameObject level;

	public int typeofball;
	public int price;
	public int istrue;
	public int balls;
	public int smile;
	public int timeplayed;
	public string fileName, fileName1;
	public SaveData data, data1;

	public bool[] faces;
	public bool[] smiles;

	void Start()
	{
		// Each stored index must lie inside its array. PlayerPrefs returns 0 for a missing key, so
		// on a first run entry 0 of each array is marked.
		faces[PlayerPrefs.GetInt("ball")] = true;
		smiles[PlayerPrefs.GetInt("smile")] = true;

		data = SaveData.Load(Application.persistentDataPath + "/files\\" + fileName + ".uml");
		data.TryGetValue<int>("played", out timeplayed);
		// The key is built from typeofball, so a typeofball of 3 reads "face3".
		data.TryGetValue<int>("face" + typeofball, out istrue);
		data.TryGetValue<int>("balls", out balls);
		data.TryGetValue<int>("smile", out smile);


	}

	void Update()
	{
	}




	public void LoadData()
	{
		data = SaveData.Load(Application.persistentDataPath + "/files\\" + fileName + ".uml");
		data.TryGetValue<int>("face" + typeofball, out istrue);
		data.TryGetValue<int>("balls", out balls);
		data.TryGetValue<int>("smile", out smile);
	}


	public void Click()
	{
		SceneManager.LoadScene(0);
		data.Save();
	}


	public void ClickFace()
	{
		face.SetActive(true);
		level.SetActive(false);
	}

	public void ClickLevel()
	{
		face.SetActive(false);
		level.SetActive(true);
	}
}
