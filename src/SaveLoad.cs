/*
 * Saves and restores the AllScore statics as JSON in saves/save.sv under Application.dataPath.
 * SaveParametr copies the values into a serializable PlayerDataV and records the active scene's
 * build index as the level. It creates the folder when needed and writes the file. LaodParametr
 * reads that file back and copies each field into AllScore.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.UI; using System.IO; using UnityEngine.SceneManagement;

public class SaveLoad : MonoBehaviour {
    Scene _scene;

    public int _levelIndex;
    [System.Serializable]
    public class PlayerDataV
    {
        public int LangSell;
        public bool mouseinvert;

        public float s_mouseSpeed;
        public int s_levelName;
        public int s_hourLevel;
        public bool[] s_booltmLevel;
        public int s_tmtLevel;
        public bool s_mouseinvert;
    }

	// Use this for initialization
	void Start () {
		
	}

    public void SaveParametr()
    {
        PlayerDataV pls = new PlayerDataV();
        pls.LangSell = AllScore.LangSel;

        _scene = SceneManager.GetActiveScene();
         pls.s_levelName = _scene.buildIndex;
        pls.s_hourLevel = AllScore._hourLevel;

        // Stores a reference to the same array, and JsonUtility writes its current contents. After
        // a load, AllScore holds the array built from the JSON, sized as it was when saved.
        pls.s_booltmLevel = AllScore._booltmtLevel;
        pls.s_tmtLevel = AllScore._tmtLevel;
        pls.s_mouseSpeed = AllScore._moseSpeed;
        pls.s_mouseinvert = AllScore._moseInvers;


        if (!Directory.Exists((Application.dataPath) + "/saves"))
        {
            Directory.CreateDirectory(Application.dataPath + "/saves");
        }
        string json = JsonUtility.ToJson(pls);
        // WriteAllText replaces any earlier file, so there is one save slot.
        File.WriteAllText(Application.dataPath + "/saves/save.sv", json);

    }

    public void LaodParametr()
    {


        // With no save file, AllScore keeps its current values.
        if (File.Exists((Application.dataPath) + "/saves/save.sv"))
        {

            string json = File.ReadAllText(Application.dataPath + "/saves/save.sv");

            PlayerDataV data = JsonUtility.FromJson<PlayerDataV>(json);

            // A null parse result is ignored; only a parsed object overwrites the statics.
            if (data != null)
            {
                AllScore.LangSel = data.LangSell;
                // Only the build index is restored into _LevelIndex; no scene is loaded here.
                AllScore._LevelIndex = data.s_levelName;
                AllScore._hourLevel = data.s_hourLevel;
                AllScore._booltmtLevel = data.s_booltmLevel;
                AllScore._tmtLevel = data.s_tmtLevel;
                AllScore._moseSpeed = data.s_mouseSpeed;
                AllScore._moseInvers = data.s_mouseinvert;
            }
        }

    }



}
