/*
 * Watches the car for leaving the track and stages game over. Initialize must supply the car and
 * the ray origin before FixedUpdate does any work. On each physics step a ray is cast 8 units down
 * from the origin against mask. After more than 2 s with no hit, SetGameOver raises the game-over
 * and retry flags in One and VR mode, replaces the car with a crash prefab and points the crash
 * camera at it. In Multi mode it stops the car instead, and 0.5 s later raises a restart flag that
 * ReStartComp handles.
 */
using UnityEngine;

/***********************************************************
 * ゲームオーバー判定 & ゲームオーバー時の演出
 ***********************************************************/
public class GameOverComp : MonoBehaviour
{
  public LayerMask    mask ;
  public GameObject   cameraCrash ;
  public GameObject   trainCrash ;
  public GameObject   trainDlCrash ;

  private GameObject  _power ;
  private GameObject  _raycashD51s ;//D51用レイ表示
  private float       _gameOverTime ;

  private RaycastHit  _hit ;

  private float _stopTime ;
  private bool _stopFlg ;
  // 設置
  public void Initialize( GameObject pPower , GameObject pRaycashD51s )
  {
    _power        = pPower ;
    _raycashD51s  = pRaycashD51s ;
  }


  // Update is called once per frame
  void FixedUpdate()
  {
    if ( !Config.isGamePlay ) { return ; }
    if ( !Config.isReady    ) { return ; }

    // ゲームオーバーなら処理しない //
    if ( Config.isGameOver )
    {
      return ;
    }

    // ゲームオーバー判定 //
    CheckGameOver() ;
    CountStop() ;
  }



  //////////////////////
  //  ゲームオーバー判定  //
  //////////////////////
  private void CheckGameOver()
  {
    // ゲームオーバー表示しているなら処理しない //
    if ( Config.isGameOver ) { return ; }

    // 最初からゲームオーバー判定しない時(電池) //
    if ( Config.isSkipCheckGameOver ) { return ; }

    //地面判定//
    if ( Physics.Raycast ( _raycashD51s.transform.position, -_raycashD51s.transform.up, out _hit, 8.0f, mask ) )
    {
      // Any ground hit resets the timer, so only an unbroken stretch of more than 2 s off the
      // ground counts.
      _gameOverTime = 0.0f ;
    }
    else// 落ちたら死亡処理 //
    {
      // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this adds physics-step time.
      _gameOverTime = ( _gameOverTime + Time.deltaTime ) ;
      if ( _gameOverTime > 2.0f )
      {
        // ゲームオーバー演出 //
        SetGameOver() ;
      }
    }
  }



  ///////////////////
  // ゲームオーバー演出 //
  ///////////////////
  public void SetGameOver()
  {

    // No game over after the goal, and none a second time.
    if ( Config.isShowGoal )
    {
      return ;
    }

    if ( Config.isShowGameOver ) { return ; }

    if ( Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR )
    {
      // ゲームオーバーフラグ //
      Config.isGameOver        = true  ;
      // ゲームOver表示 //
      Config.isShowGameOver    = true  ;
      Config.isHideGameOver    = false ;
      // リトライメニュー表示 //
      Config.isShowRetryMenu   = true  ;
      Config.isHideRetryMenu   = false ;
      Config.isHideGameLapTime = true  ;
      Config.isShowGameLapTime = false ;
      Config.isHideGamePlayer  = true  ;
      Config.isShowGamePlayer  = false ;


      GameObject crashTrain = null ;
      // Only the Car and Dl train types spawn a crash prefab; for any other type crashTrain stays
      // null.
      if ( Config.trainId == Config.trainType.Car )
      {
        //　車両クラッシュ演出 //
        crashTrain = Instantiate( trainCrash, _power.transform.parent.transform.position, _power.transform.parent.transform.rotation ) as GameObject ;
      }
      else if ( Config.trainId == Config.trainType.Dl )
      {
        crashTrain = Instantiate( trainDlCrash, _power.transform.parent.transform.position, _power.transform.parent.transform.rotation ) as GameObject ;
      }

      // 電車削除 //
      Destroy ( _power.transform.root.gameObject ) ;
      // カメラオブジェクトを使用 //
      cameraCrash.SetActive ( true ) ;
      // GameOver時のカメラ演出 //
      cameraCrash.GetComponent<TsuibiCamera>().target = crashTrain ;
    }
    else if ( Config.gameId == Config.gameMode.Multi )
    {
      Config.isAccelerator = false ;
      Config.isHitTheBrakes = false ;
      // Velocities are zeroed before the body turns kinematic, so the car halts in place.
      _power.transform.root.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero ;
      _power.transform.root.gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero ;
       _power.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic = true ;
       _stopFlg = true ;
    }

  }
  void CountStop()
  {
    if ( ! _stopFlg )
    {
      return ;
    }
    _stopTime += Time.deltaTime ;
    if ( _stopTime >= 0.5 )
    {
      _stopFlg = false ;
      _stopTime = 0.0f ;
      // railNumOfBluetooth 1 raises the left restart flag and 2 the right one.
      if( Config.railNumOfBluetooth == 1 )
      {
        Config.isReStartL = true ;
      }
      else if ( Config.railNumOfBluetooth == 2 )
      {
        Config.isReStartR = true ;
      }
    }
  }
}
