/*
 * Counts laps for each rail from checkpoint triggers and decides the goal. CheckLap accepts
 * checkpoints only in the order 1, 2, 3. Reaching 3 after 2 adds a lap to Config.lapCount and
 * calls JudgeGoal. When the rail this device follows reaches two laps, JudgeGoal sets
 * Config.winLose and the goal and HUD flags that CanvasSwitchingComp reads.
 */
using UnityEngine;

//ゲーム終了判定
public class GameGoalComp : MonoBehaviour
{

  // 電車がどこまでいっているのか(チェックポイント) //
  private int[] _currentCheckPointId = new int[3] ;


  void Awake()
  {
    // Starting at 3 means the first trigger accepted is checkpoint 1.
    _currentCheckPointId[1] = 3 ;
    _currentCheckPointId[2] = 3 ;
  }

  /// <summary>
  /// レールに到達した時の処理
  /// </summary>
  /// <param name="pTriggerCheckPointId">到達したチェックポイントの番号</param>
  /// <param name="playerId">どっちのRailか</param>
  public void CheckLap( int pTriggerCheckPointId , int playerId )
  {
    // ゲームモード(CDとVRCD) //
    if ( Config.gameId == Config.gameMode.VR )
    {
      return ;
    }


    //順番通りかどうか    
    switch ( pTriggerCheckPointId )
    {
    case  1 :
      // Out-of-order or repeated triggers are ignored; for example, 1 then 3 leaves the id at 1
      // and adds no lap.
      if ( _currentCheckPointId[playerId] == 3 ) { _currentCheckPointId[playerId] = pTriggerCheckPointId ; }
      break;
    case 2 :
      if ( _currentCheckPointId[playerId] == 1 ) { _currentCheckPointId[playerId] = pTriggerCheckPointId ; }
      break;
    case 3 :
      if ( _currentCheckPointId[playerId] == 2 )
      {
        _currentCheckPointId[playerId] = pTriggerCheckPointId ;

        // 1周数追加 //
        Config.lapCount[playerId] ++ ;
        JudgeGoal() ;
      }
      break;
    }

  }

  private void JudgeGoal()
  {
    if ( Config.gameId == Config.gameMode.One )
    {
      // winLose is 1 if the other rail has at most one lap at this moment, otherwise 2.
      if ( Config.lapCount[1] == 2 )
      {
        if( Config.lapCount[2] <= 1 )
        {
          Config.winLose = 1 ;
        }
        else
        {
          Config.winLose = 2 ;
        }
        Config.isShowGoal           = true  ;
        Config.isHideGoal           = false ;
        Config.isHideGameLapTime    = true  ;
        Config.isShowGameLapTime    = false ;
        Config.isHideGamePlayer     = true  ;
        Config.isShowGamePlayer     = false ;
      }
    }
    else if ( Config.gameId == Config.gameMode.Multi )
    {
      if ( Config.railNumOfBluetooth == 1 )
      {
        if ( Config.lapCount[1] == 2 )
        {
          if ( Config.lapCount[2] <= 1 )
          {
            Config.winLose = 1 ;
          }
          else
          {
            Config.winLose = 2 ;
          }
          // Unlike One mode, Multi leaves the player panel flags untouched.
          Config.isShowGoal        = true  ;
          Config.isHideGoal        = false ;
          Config.isHideGameLapTime = true  ;
          Config.isShowGameLapTime = false ;
        }
      }
      else if ( Config.railNumOfBluetooth == 2 )
      {
        if ( Config.lapCount[2] == 2 )
        {
          if ( Config.lapCount[1] <= 1 )
          {
            Config.winLose = 1 ;
          }
          else
          {
            Config.winLose = 2 ;
          }
          Config.isShowGoal        = true  ;
          Config.isHideGoal        = false ;
          Config.isHideGameLapTime = true  ;
          Config.isShowGameLapTime = false ;
        }
      }
    }

  }
}
