/*
 * Keeps one store, kept across scene loads, of sprites keyed by sprite name, a progress value per
 * name and a completion flag per name. Awake claims the static instance, creates the three
 * dictionaries and loads the inspector-assigned pictures array. The other methods read or write
 * those dictionaries, so calling them before Awake has run fails on null dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;

public class AlbumManager : MonoBehaviour {
    //included pictures
    public Sprite[] pictures;
    //picture file
    private Dictionary<string, Sprite> picDict;
    //progress
    private Dictionary<string, float> ProgressDict;
    //complete indicator
    private Dictionary<string, bool> compDict;

    //instance
    private static AlbumManager instance = null;
    public static AlbumManager Instance {
        get { return instance; }
    }

    void Start () { }
	
	void Update () { }

    //Init
    void InitPictureSet () {
        for (int i = 0; i < pictures.Length; i++) {
            // If two sprites share a name, the later one in the array replaces the earlier.
            if (picDict.ContainsKey(pictures[i].name)) {
                picDict[pictures[i].name] = pictures[i];
            } else {
                picDict.Add(pictures[i].name, pictures[i]);
            }
        }
    }
    
    public int GetCurrentPictureCount () {
        return picDict.Count;
    }
    //progress count
    public int GetCompleteCount () {
        // SetComplete only ever stores true, so this counts every name ever marked complete.
        return compDict.Count;
    }
    //complete registration
    public void SetComplete(string name) {
        if (compDict.ContainsKey(name)) {
            compDict[name] = true;
        } else {
            compDict.Add(name, true);
        }
    }
    
    //progress registration
    public void AddProgress(string name, float progress) {
        if (ProgressDict.ContainsKey(name)) {
            // A repeated name overwrites the old value rather than adding to it.
            ProgressDict[name] = progress;
        } else {
            ProgressDict.Add(name, progress);
        }
    }

    //progress get
    public float GetProgress(string name) {
        float progress = 0f;
        // A name with no recorded progress reads as 0.
        if (ProgressDict.ContainsKey(name)) {
            progress = ProgressDict[name];
        }
        return progress;
    }

    //total progress sum
    public int GetTotalProgress() {
        float totalCoverage = 0;
        foreach (float prog in ProgressDict.Values) totalCoverage += prog;
        // Floors the sum, so 0.5 + 0.75 + 0.9 = 2.15 returns 2.
        return Mathf.FloorToInt(totalCoverage);
    }

    /// PictureSet
    //Key check
    public bool ContainsKeyCheck(string picName) {
        if (picDict.ContainsKey(picName)) return true;
        return false;
    }
    //picture add
    public void AddPicture(Sprite addPic) {
        if (picDict.ContainsKey(addPic.name)) {
            picDict[addPic.name] = addPic;
        } else {
            picDict.Add(addPic.name, addPic);
        }
    }
    //extend
    public void AddPicture(Sprite[] addPics) {
        for (int i = 0; i < addPics.Length; i++) {
            if (picDict.ContainsKey(addPics[i].name)) {
                picDict[addPics[i].name] = addPics[i];
            } else {
                picDict.Add(addPics[i].name, addPics[i]);
            }
        }
    }


    //picture get
    public Sprite GetPicture (string picName) {
        Sprite retPic = null;
        if (picDict.ContainsKey(picName)) {
            retPic = picDict[picName];
        } else {
            // A missing name logs a message and returns null, so callers must handle null.
            Debug.Log("指定の画像は存在しません");
            retPic = null;
        }
        return retPic;
    }

    //awake
    public void Awake() {
        // The first instance survives scene loads; a later duplicate is destroyed and returns
        // before the dictionaries, so the kept data is not reset.
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        } else {
            if (gameObject) {
                Destroy(this);
                Destroy(this.gameObject);
                return;
            }
        }
        picDict = new Dictionary<string, Sprite>();
        ProgressDict = new Dictionary<string, float>();
        compDict = new Dictionary<string, bool>();
        //初期化データ
        InitPictureSet();
    }
}
