using UnityEngine;

/// <summary>
/// Holds GameManager and GameDataManager references; Update is empty.
/// </summary>
public class MobileHardwareKeyManager : MonoBehaviour {

    // 앱(게임) 매니저
    public GameManager GameMgr;
    // 게임 데이터 매니저
    public GameDataManager GameDataMgr;

    // Update is called once per frame
    void Update () {
		
	}
}
