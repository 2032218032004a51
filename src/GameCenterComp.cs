using UnityEngine;

/*************************************************
 * GameCenter通信
 **************************************************/
public class GameCenterComp : MonoBehaviour
{


  //他オブジェクトから呼ばれる処理
  // Use this for initialization
  void Start()
  {
  }

  // Update is called once per frame
  void Update()
  {
  }

  // 外部から呼び出すゲームセンター更新処理 //
  private void UpdateGameCenter()
  {
  }
}
