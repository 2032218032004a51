/*
 * In two-rail play, puts a car back on the track when Config.isReStartL or isReStartR is raised.
 * While Config.isReady is true, Update checks both flags. For each flag that is set, it moves the
 * car from the sibling TrainCarCreatingComp to world position Config.v with Euler angles r_x, r_y
 * and r_z, turns its physics back on and clears the flag.
 */
using UnityEngine;

/*******************************************************
 * 走行中にジャイロで脱線判定
 *******************************************************/
public class ReStartComp : MonoBehaviour
{

  private TrainCarCreatingComp _trainCreatingComp ;
  private Transform _TrainCarCarobj1 ;

  void Awake()
  {
    // Requires a TrainCarCreatingComp on the same GameObject.
    _trainCreatingComp = GetComponent<TrainCarCreatingComp>() ;
  }

  // Update is called once per frame
  void Update()
  {
    // シングルの時は処理しない //
    if ( Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR )
    {
      return ;
    }

    // ゲーム中ではなければ処理しない //
    if ( !Config.isReady )
    {
      return ;
    }

    // 脱線判定の検証用 android use //
    ReStartLOfAndroid() ;
    ReStartROfAndroid() ;
  }


  // 脱線判定の検証用 iphone use //
  private void ReStartLOfIphone()
  {
    if ( Config.isReStartL )
    {
      SelectReStartPositionLOfIphone() ;

      Config.isReStartL = false ;
    }
  }
  private void ReStartROfIphone()
  {
    if ( Config.isReStartR )
    {
      SelectReStartPositionROfIphone() ;

      Config.isReStartR = false ;
    }
  }

  // 脱線判定の検証用 android use //
  private void ReStartLOfAndroid()
  {
    if ( Config.isReStartL )
    {
      // The flag is cleared even when no car is found, so that request is dropped.
      SelectReStartPositionLOfAndroid() ;

      Config.isReStartL = false ;
    }
  }
  private void ReStartROfAndroid()
  {
    if ( Config.isReStartR )
    {
      SelectReStartPositionROfAndroid() ;

      Config.isReStartR = false ;
    }
  }

  ///////////////////
  // 脱線して上がる位置 //
  ///////////////////

  // 脱線判定の検証用 iphone use //
  private void SelectReStartPositionLOfIphone()
  {
    // These variants read GetTrainCarCarobj1 and set local rather than world position and
    // rotation.
    _TrainCarCarobj1 = _trainCreatingComp.GetTrainCarCarobj1();
    if ( _TrainCarCarobj1 == null )
    {
      return ;
    }

    _TrainCarCarobj1.localPosition = Config.v ;
    _TrainCarCarobj1.localEulerAngles = new Vector3 ( Config.r_x, Config.r_y,  Config.r_z );
    _TrainCarCarobj1.GetComponent<Rigidbody>().isKinematic = false ;
  } 
  private void SelectReStartPositionROfIphone()
  {
    _TrainCarCarobj1 = _trainCreatingComp.GetTrainCarCarobj1();
    if ( _TrainCarCarobj1 == null )
    {
      return ;
    }

    _TrainCarCarobj1.localPosition = Config.v ;
    _TrainCarCarobj1.localEulerAngles = new Vector3 ( Config.r_x, Config.r_y,  Config.r_z );

    _TrainCarCarobj1.GetComponent<Rigidbody>().isKinematic = false ;
  } 

  // 脱線判定の検証用 android use //
  private void SelectReStartPositionLOfAndroid()
  {
    _TrainCarCarobj1 = _trainCreatingComp.GetTrainCarCarobj1X();
    if ( _TrainCarCarobj1 == null )
    {
      return ;
    }

    // Both rails restart at the same Config pose; only the flag that triggers the restart differs.
    _TrainCarCarobj1.position = Config.v ;
    _TrainCarCarobj1.eulerAngles = new Vector3 ( Config.r_x, Config.r_y,  Config.r_z );

    _TrainCarCarobj1.GetComponent<Rigidbody>().isKinematic = false ;
  } 

  private void SelectReStartPositionROfAndroid()
  {
    _TrainCarCarobj1 = _trainCreatingComp.GetTrainCarCarobj1X();
    if ( _TrainCarCarobj1 == null )
    {
      return ;
    }

    _TrainCarCarobj1.position = Config.v ;
    _TrainCarCarobj1.eulerAngles = new Vector3 ( Config.r_x, Config.r_y,  Config.r_z );

    _TrainCarCarobj1.GetComponent<Rigidbody>().isKinematic = false ;
  } 
}
