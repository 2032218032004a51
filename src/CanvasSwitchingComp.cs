/*
 * Drives the rail-racing HUD and the start sequence from static Config flags. Awake resets those
 * flags. Each Update, once Config.isGamePlay and Config.isReady are both true, it shows or hides
 * each panel whose flag is set, refreshes the driver meter for the Driver and Jyro cameras, and
 * steps the start sequence. That sequence runs: opening camera (ShowStartCamera, then StartGame,
 * which caches the cars through SetPlayer), then a per-rail advantage wait (WaitAdvantageTime,
 * CountWaitTime), then a 3-2-1-0 countdown (CountStartCountDown) that unlocks each car through
 * UnLockTrain and starts the race clock. Arrays of size 3 are indexed by rail id 1 or 2, so index
 * 0 is not used by this class.
 */
using UnityEngine;
using UnityEngine.UI;

/***********************************************************
 * ゲームGUI(鉄道走行)の切り替え
 * Attach to Gameplay1Controller object.
 ***********************************************************/
public class CanvasSwitchingComp : MonoBehaviour
{
  // SerializeField
  // ゲームGUIの種類 //
  [ SerializeField ]
  public StartCountDownDetails startCountDownDetails ;
  [ SerializeField ]
  public LapTimerDetails lapTimerDetails ;
  [ SerializeField ]
  public PlayerDetails   playerDetails ;
  [ SerializeField ]
  public GameOverDetails gameOverDetails ;
  [ SerializeField ]
  public RetryDetails    retryDetails ;
  [ SerializeField ]
  public GameGoalDetails gameGoalDetails ;


  // WS間 //
  private float[] _countDownTime = new float[3] ;
  // スタートカウントダウン //
  private int  _startCount = 99 ;
    
  // ゴール時 //
  // リザルトの表示 //
  private bool  _isResult = false ;
  // ゴールフラグ //
  private bool  _isGoal = false ;
  // ゲームの開始時間と終了時間 //
  private float _nowTime ;
  /// <summary>
  /// Set from Time.time when the local rail's countdown reaches 4 s; elapsed race time is always
  /// Time.time minus this value.
  /// </summary>
  private float _startTime ;
  // 待ち時間  //
  private float _showResultTime ;
  // オープニングカメラの表示時間 //
  private float _showStartCameraTime ;

  // WS //
  // 待ち時間制御フラグ //
  private bool[]  _isWait = new bool[3] ;
  // ロックフラグ //
  private bool[] _isUnlock = new bool[3] ;


  //////////////////////
  // ドライバーメーター //
  //////////////////////

  // ゲームオブジェクトのキャッシュ //
  private GameObject _Power ;

  // シェイダーの無効化と切り換え //
  private int[]  _timeScore ;
  private int    _speed ;
  private GameObject _player ;
  private GameObject _playerCom ;
  private GameObject _driverMeter ;
  /// <summary>
  /// Only slots 1 to 6 are filled, matching the digit slots of TimeUtility.MakeTimeScore: 1-2
  /// hundredths, 3-4 seconds, 5-6 minutes.
  /// </summary>
  private RawImage[] _time1 = new RawImage[7] ;
  private RawImage[] _km = new RawImage[4] ;
  private RawImage _lap ;

  // 数値テクスチャ //
  public Texture2D[] num ;
  /// <summary>
  /// num is indexed by single digits 0-9 from MakeTimeScore, so it needs ten textures; numRed is
  /// indexed by Config.lapCount[1] for the lap figure.
  /// </summary>
  public Texture2D[] numRed ;
  public Texture2D[] numBlue ;

  // カメラ開始の制御 //
  // プレイヤーのNew関数を呼び出してるかどうか //
  private bool _isSetPlayer = false ;
  // 走行時のカメラのオブジェクト //
  private GameObject _camRail ;
  // 速度計制御オブジェクト //
  private SujiApp _sujiApp ;
  // オープニングカメラ //
  private GameObject _cameraOpening ;



  void Awake()
  {
    Initialize() ;
  }


  // 電車を生成してUpdateの処理を停める//
  public void SetPower( GameObject pPower )
  {
    // Until a non-null car is given here, ShowLapTime and UpdateDriverMeter draw nothing; the
    // object must carry a Power component, whose GetSpeed is read every frame.
    _Power = pPower ;
  }



  void Update()
  {
    // Initialize itself sets isGamePlay to false, so nothing below runs until both flags are
    // raised elsewhere.
    if ( !Config.isGamePlay    ) { return ; }
    if ( !Config.isReady       ) { return ; }

    // Show flags are handled before hide flags, so when a panel has both flags set in one frame,
    // its Hide runs last and wins.
    if ( Config.isShowStartCountDown ) { ShowAndUpdateStartCountDown() ; }
    if ( Config.isShowGamePlayer     ) { ShowPlayer()                  ; }
    if ( Config.isShowGameLapTime    ) { ShowLapTime()                 ; }
    if ( Config.isShowGameOver       ) { gameOverDetails.Show()        ; }
    if ( Config.isShowRetryMenu      ) { retryDetails.Show()           ; }
    if ( Config.isShowGoal           ) { ShowGoal()                    ; }

    if ( Config.isHideStartCountDown ) { startCountDownDetails.Hide() ; }
    if ( Config.isHideGamePlayer     ) { playerDetails.Hide()         ; }
    if ( Config.isHideGameLapTime    ) { lapTimerDetails.Hide()       ; }
    if ( Config.isHideGameOver       ) { gameOverDetails.Hide()       ; }
    if ( Config.isHideRetryMenu      ) { retryDetails.Hide()          ; }
    if ( Config.isHideGoal           ) { gameGoalDetails.Hide()       ; }

    if ( Config.cameraId == Config.cameraType.Driver || Config.cameraId == Config.cameraType.Jyro  ) { UpdateDriverMeter() ;}
	// The advantage wait is stepped after the countdown display, so a wait that ends in this frame
	// only starts the countdown on the next frame.
	if ( Config.isAdvantageStart   ) { WaitAdvantageTime() ; }
	// Runs every frame until StartGame clears Config.isStageStartCamera.
	if ( Config.isStageStartCamera ) { ShowStartCamera() ; }
  }



  /**
   * メソッド
   **/
  // 初期化 //
  private void Initialize()
  {
    // 各変数の初期化 //
    _countDownTime   = new float[3] ;
    // 99 means no number shown yet; the first countdown step fires only from this value.
    _startCount      = 99 ;
    _isResult        = false ;
    _isGoal          = false ;
    _isWait          = new bool[3] ;
    _isUnlock        = new bool[3] ;
    _isSetPlayer     = false ;
    // Lap counts are indexed by rail id 1 and 2.
    Config.lapCount  = new int[3] ;
    Config.isGamePlay    = false ;
    Config.isGameOver    = false ;
    Config.winLose       = 0 ;
    Config.isAccelerator = false ;
    Config.isHitTheBrakes = false ;

    // 最後のレールの手前からカメラ移動開始タイミングの検証用 //
    _showStartCameraTime = 0.0f ;

    // Raising this starts the opening-camera step on the first playable frame.
    Config.isStageStartCamera = true ;

    // ゲームステートが、アドバンテージスタートかどうか //
    Config.isAdvantageStart   = false ;

    // スタートカウントダウン //
    Config.isShowStartCountDown  = false ;
    Config.isShowGamePlayer      = false ;
    Config.isShowGameLapTime     = false ;
    Config.isShowGameOver        = false ;
    Config.isShowRetryMenu       = false ;
    Config.isShowGoal            = false ;
    Config.isHideStartCountDown  = false ;
    Config.isHideGamePlayer      = false ;
    Config.isHideGameLapTime     = false ;
    Config.isHideGameOver        = false ;
    Config.isHideRetryMenu       = false ;
    Config.isHideGoal            = false ;
    Config.isAutoMode            = false ;

    // RFID変更時にランキングを更新するフラグ 0=しない、1=する //
    Config.isGameCenterUpdate = true ;

    // カメラ //
    Config.cameraId = Config.cameraType.Rail ;
    Config.isSkipCheckGameOver = false ;

    // オープニングカメラ //
    _cameraOpening = GameObject.FindWithTag ( "CameraOpening" ) ;
  }



  //////////////////
  // カメラ開始処理 //
  //////////////////

  // 電車のオブジェクトのキャッシュ //
  private void SetPlayer()
  {
    // プレイヤーのNew関数を呼び出してたらループしない //
    if ( _isSetPlayer )
    {
      // Keeps the tag and name lookups to a single run; StartGame is the only caller.
      return ;
    }

    // ゲームモードで訳分ける //
    if ( Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR )
    {
      // プレイヤー1のキャッシュ //
      _player       = GameObject.FindWithTag ( "Player" ).gameObject ;
      // In One and VR modes the cars are found by tag, and the camera and meter sit under each
      // car's Carobj1 child.
      _playerCom    = GameObject.FindWithTag ( "PlayerCom" ).gameObject ;
      _camRail      = _player.transform.FindChild ( "Carobj1/CameraRail" ).gameObject ;
      _driverMeter  = _player.transform.FindChild ( "Carobj1/Meter" ).gameObject ;

      // Slot i of _time1 receives digit slot i of MakeTimeScore, so the loop starts at 1.
      for ( int i = 1 ; i <= 6 ; i ++ )
      {
        _time1[i] = _driverMeter.transform.FindChild ( "TimeArea/Time"    + i        ).GetComponent<RawImage>() ;
      }
      _km[1]      = _driverMeter.transform.FindChild ( "SpeedArea/1keta"            ).GetComponent<RawImage>() ;
      _km[2]      = _driverMeter.transform.FindChild ( "SpeedArea/10keta"           ).GetComponent<RawImage>() ;
      _km[3]      = _driverMeter.transform.FindChild ( "SpeedArea/100keta"          ).GetComponent<RawImage>() ;

      _sujiApp    = _driverMeter.transform.FindChild ( "SpeedArea" ).GetComponent<SujiApp>() ;

      _lap        = _driverMeter.transform.FindChild ( "LapArea/LapCount"       ).GetComponent<RawImage>() ;
    }
    else
    {
      // Both cars are kept, so that UnLockTrain can unlock either rail; the rail camera is this
      // phone's car's.
      _player       = GameObject.Find ( "HostCar" ).gameObject ;
      _playerCom    = GameObject.Find ( "ClientCar" ).gameObject ;
      // A value of 1 follows the host car's camera; any other value follows the client car's.
      if ( Config.railNumOfBluetooth == 1 )
      {
        _camRail    = _player.transform.FindChild ( "CameraRail" ).gameObject ;
      }
      else
      {
        _camRail      = _playerCom.transform.FindChild ( "CameraRail" ).gameObject ;

      }

    }

    // カメラの視野作成 //
    _camRail.GetComponent<Camera>().farClipPlane = Config.cameraFarAnd[Config.courseNo] ;
  
    // カメラON //
    if ( Config.gameId != Config.gameMode.VR )
    {
      // In VR the rail camera is left inactive.
      _camRail.gameObject.SetActive ( true ) ;
    }

    //鉄道の現在地にセット済み //
    _isSetPlayer = true ;
  }



  ////////////////////////////
  //       カメラ移動       //
  ////////////////////////////
  private void ShowStartCamera()
  {
    // オープニングカメラON //
    if ( Config.isShowOpening )
    {
      // With the opening shown, the game starts once 3 s of frame time has built up; StartGame
      // then clears isStageStartCamera, so this method stops being called.
      if ( _showStartCameraTime >= 3.0f )
      {
        StartGame() ;
      }
      // 時間加算 //
      _showStartCameraTime += Time.deltaTime ;
    }
    else
    {
      // Without an opening the game starts on the first playable frame.
      StartGame() ;
    }
  }

  /// <summary>
  /// Hands over from the opening to the advantage wait. SetPlayer has to run before the countdown,
  /// because UnLockTrain uses the cars it caches.
  /// </summary>
  private void StartGame()
  {
    // アドバンテージスタートフラグON //
    Config.isAdvantageStart = true ;

    // カメラ移動終了 //
    Config.isStageStartCamera = false ;

    // 送るGOをセット //
    SetPlayer() ;

    // オープニングカメラOFF //
    _cameraOpening.SetActive ( false ) ;
  }



  //////////////////////////
  // アドバンテージスタート //
  //////////////////////////
  private void WaitAdvantageTime()
  {
    if ( !Config.isAdvantageStart )
    {
      return ;
    }

    // Both rails are timed even in single-player, because the countdown releases rail 2's car as
    // well.
    CountWaitTime ( 1 ) ;
    CountWaitTime ( 2 ) ;

    // Once both rails have finished waiting, clearing the flag stops these calls.
    if ( _isWait[1] && _isWait[2] )
    {
      Config.isAdvantageStart = false ;
    }
  }

  /// <summary>
  /// The wait is 2 s, plus a per-course offset per rail in Multi; for example, an offset of 0.5
  /// makes rail 1 wait 2.5 s of accumulated frame time.
  /// </summary>
  private void CountWaitTime( int playerId )
  {
    // 待ち時間 //
    float waitTime = 2.0f ;
    if ( Config.gameId == Config.gameMode.Multi )
    {
      // 最後のレールへ行くまでの時間の差を吸収 //
      if ( playerId == 1 )
      {
        waitTime += Config.startOffsetPos1[Config.courseNo] ;
      }
      else
      {
        waitTime += Config.startOffsetPos2[Config.courseNo] ;
      }
    }

    // 待ち時間内なら処理しない //
    if ( !_isWait[playerId] )
    {
      // スタートカウントダウンを表示 //
      if ( Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR )
      {
        // Show is called on every frame of the wait, and only for the rail whose countdown this
        // device displays: rail 1 in One and VR, and in Multi the rail that matches
        // railNumOfBluetooth.
        if( playerId == 1 )
        {
          startCountDownDetails.Show() ;
        }
      }
      else if ( Config.gameId == Config.gameMode.Multi )
      {
        if ( Config.railNumOfBluetooth == 1 )
        {
          if ( playerId == 1 )
          {
            startCountDownDetails.Show() ;
          }
        }
        else if ( Config.railNumOfBluetooth == 2 )
        {
          if ( playerId == 2 )
          {
            startCountDownDetails.Show() ;
          }

        }
      }



      // Resetting the timer when the wait ends makes CountStartCountDown measure its 0-4 s from
      // zero.
      if ( _countDownTime[playerId] >= waitTime )
      {
        // 待ち時間終了 //
        _isWait[playerId]        = true ;
        // 0初期化 //
        _countDownTime[playerId] = 0.0f ;

        // スタートカウントダウン //
        if ( Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR )
        {
          if ( playerId == 1 )
          {
            startCountDownDetails.DisplayWait ( false ) ;
          }
        }
        else if ( Config.gameId == Config.gameMode.Multi )
        {
          if ( Config.railNumOfBluetooth == 1 )
          {
            if ( playerId == 1 )
            {
            startCountDownDetails.DisplayWait ( false ) ;
            }
          }
          else if ( Config.railNumOfBluetooth == 2 )
          {
            if ( playerId == 2 )
            {
              startCountDownDetails.DisplayWait ( false ) ;
            }
          }
        }

      }
      else
      {
        // 時間加算 //
        _countDownTime[playerId] += Time.deltaTime ;
      }
    }// if ( !_isWait[playerId] )
  }



  ////////////////////////////
  // カウントダウン表示の更新 //
  ////////////////////////////
  private void ShowAndUpdateStartCountDown()
  {
    // ゲーム状態により使用するレールを変更 //
    // 鉄道1台 //
    if ( Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR )
    {
      // One and VR always show rail 1. In Multi, railNumOfBluetooth picks rail 1 or 2, and any
      // other value steps nothing.
      CountStartCountDown ( 1 ) ;
    }
    // 鉄道2台 //
    else if ( Config.gameId == Config.gameMode.Multi )
    {
      // HOSTスマホで取得する車両 //
      if ( Config.railNumOfBluetooth == 1 )
      {
        CountStartCountDown ( 1 ) ;
      }
      // HOSTスマホで取得する車両 //
      else if ( Config.railNumOfBluetooth == 2 )
      {
        CountStartCountDown ( 2 ) ;
      }
    }
  }



  ////////////////////////////
  // カウントダウン表示の更新処理 //
  ////////////////////////////
  private void CountStartCountDown( int playerId )
  {
    // 電車通信をした後に処理する //

    // RailNum1が使用するレールをセット //
    if ( playerId == 1 )
    {
      // ロックフラグがたっていなければ処理する //
      if ( _isWait[1] )
      {
        // ロックしたフラグを立てる //
        if ( _countDownTime[1] >= 4.0f && !_isUnlock[1] )
        {
          // At 4 s the countdown is hidden, the race clock starts and this rail's car is released;
          // the !_isUnlock guard keeps this to a single run.
          Config.isHideStartCountDown = true ;
          // 0初期化 //
          _countDownTime[1] = 0.0f ;

          // スタートタイムを作成 //
          SetStartTime() ;
          //ロックされてる鉄道をロック解除 //
          UnLockTrain(1) ;

        }
        // "1"表示 //
        else if ( _countDownTime[1] >= 3.0f && _startCount == 1 )
        {
          // The chain tests the latest step first, so each step fires once: under 1 s 99 becomes 3
          // and the player panel appears, from 1 s 3 becomes 2, from 2 s 2 becomes 1, and from 3 s
          // 1 becomes 0, each new value going to ShowCountNum.
          _startCount = 0 ;
          startCountDownDetails.ShowCountNum ( _startCount ) ;
        }
        // "2"表示 //
        else if ( _countDownTime[1] >= 2.0f && _startCount == 2 )
        {
          _startCount = 1 ;
          startCountDownDetails.ShowCountNum ( _startCount ) ;
        }
        // "go"表示 //
        else if ( _countDownTime[1] >= 1.0f && _startCount == 3 )
        {
          _startCount = 2 ;
          startCountDownDetails.ShowCountNum ( _startCount ) ;
        }
        // "3"表示 //
        else if ( _countDownTime[1] < 1.0f && _startCount == 99 )
        {
          _startCount = 3 ;
          startCountDownDetails.ShowCountNum ( _startCount ) ;

          // プレイヤーと速度計表示 //
          playerDetails.Show() ;
        }
        // 時間加算 //
        _countDownTime[1] += Time.deltaTime ;
      }

      // The other rail gets no display and no race clock; it only waits the same 4 s before its
      // car is released.
      if ( _isWait[2] )
      {
        // ロックしたフラグを立てる //
        if ( _countDownTime[2] >= 4.0f && !_isUnlock[2] )
        {
          // 0初期化 //
          _countDownTime[2] = 0.0f ;

          //ロックされてる鉄道をロック解除 //
          UnLockTrain(2) ;
        }
        // 時間加算 //
        _countDownTime[2] += Time.deltaTime ;
      }
    }
    // RailNum2が使用するレールをセット //
    else
    {
      // RailNum2が使用するレールをセット //
      if ( _isWait[2] )
      {
        // ロックしたフラグを立てる //
        if ( _countDownTime[2] >= 4.0f && !_isUnlock[2] )
        {
          // Mirrors the rail 1 branch for a device that displays rail 2.
          Config.isHideStartCountDown = true ;
          // 0初期化 //
          _countDownTime[2] = 0.0f ;

          // スタートタイムを作成 //
          SetStartTime() ;
          //ロックされてる鉄道をロック解除 //
          UnLockTrain(2) ;

        }
        // "1"表示 //
        else if ( _countDownTime[2] >= 3.0f && _startCount == 1 )
        {
          _startCount = 0 ;
          startCountDownDetails.ShowCountNum ( _startCount ) ;
        }
        // "2"表示 //
        else if ( _countDownTime[2] >= 2.0f && _startCount == 2 )
        {
          _startCount = 1 ;
          startCountDownDetails.ShowCountNum ( _startCount ) ;
        }
        // "go"表示 //
        else if ( _countDownTime[2] >= 1.0f && _startCount == 3 )
        {
          _startCount = 2 ;
          startCountDownDetails.ShowCountNum ( _startCount ) ;
        }
        // "3"表示 //
        else if ( _countDownTime[2] < 1.0f && _startCount == 99 )
        {
          _startCount = 3 ;
          startCountDownDetails.ShowCountNum ( _startCount ) ;

          // プレイヤーと速度計表示 //
          playerDetails.Show() ;
        }
        // 時間加算 //
        _countDownTime[2] += Time.deltaTime ;
      }

      if ( _isWait[1] )
      {
        // ロックしたフラグを立てる //
        if ( _countDownTime[1] >= 4.0f && !_isUnlock[1] )
        {
          // 0初期化 //
          _countDownTime[1] = 0.0f ;

          //ロックされてる鉄道をロック解除 //
          UnLockTrain(1) ;
        }
        // 時間加算 //
        _countDownTime[1] += Time.deltaTime ;
      }
    }
  }


  //////////////
  // ロック解除 //
  //////////////
  private void UnLockTrain( int trainId )
  {
    // Releases a car by turning off isKinematic: in One and VR on the Carobj1 child of the cached
    // car, in Multi on the cached car object itself.
    if ( Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR )
    {
      if ( trainId == 1 )
      {
        _player.transform.FindChild ( "Carobj1" ).GetComponent<Rigidbody>().isKinematic = false ;
      }
      else
      {
        _playerCom.transform.FindChild ( "Carobj1" ).GetComponent<Rigidbody>().isKinematic = false ;
      }
    }
    else if ( Config.gameId == Config.gameMode.Multi )
    {
      if ( trainId == 1 )
      {
        _player.GetComponent<Rigidbody>().isKinematic = false ;
      }
      else
      {
        _playerCom.GetComponent<Rigidbody>().isKinematic = false ;
      }
    }
    // ロック解除したフラグ //
    _isUnlock[trainId] = true ;
    // 全ての鉄道台数分ロック解除されたら、カウントダウン非アクティブにする //
    if ( _isUnlock[1] && _isUnlock[2] )
    {
      // When both rails are released the flag drops, so ShowAndUpdateStartCountDown stops running.
      Config.isShowStartCountDown = false ;
    }
  }



  //////////////////
  // ランタイム表示 //
  //////////////////
  private void ShowLapTime()
  {
    // 電車を生成してUpdateの処理を停める//
    if ( _Power == null )
    {
      // Nothing is drawn until a car has been given through SetPower.
      return ;
    }

    // GUIを表示 //
    lapTimerDetails.Show() ;

    // 時間の差分 //
    if ( !Config.isShowGoal )
    {
      // Elapsed seconds become whole hundredths, rounded up: 12.345 s gives 1234.5, shown as 1235.
      // Once the goal shows, _nowTime stays frozen for the result.
      _nowTime = Time.time - _startTime ;
      lapTimerDetails.UpdateRaceTime ( Mathf.CeilToInt ( _nowTime * 100 ) ) ;
    }

    // 速度を表示 //
    _speed = ( int ) _Power.GetComponent<Power>().GetSpeed() ;
    // The int cast has dropped the fraction, so a speed of 59.9 is shown as 59.
    lapTimerDetails.UpdateSpeed ( _speed ) ;
  }



  //////////////////
  // プレイヤー表示中 //
  //////////////////
  public void ShowPlayer()
  {
    if ( Config.gameId == Config.gameMode.VR )
    {
      return ;
    }

    // Shows the lap count of the rail this device follows.
    if ( Config.gameId == Config.gameMode.One )
    {
      playerDetails.UpdateLap ( Config.lapCount[1] ) ;
    }
    else if ( Config.gameId == Config.gameMode.Multi )
    {
      if ( Config.railNumOfBluetooth == 1 )
      {
        playerDetails.UpdateLap ( Config.lapCount[1] ) ;
      }
      else if ( Config.railNumOfBluetooth == 2 )
      {
        playerDetails.UpdateLap ( Config.lapCount[2] ) ;
      }
    }
  }



  /////////////
  // ゴール表示 //
  /////////////
  private void ShowGoal()
  {
    // ゴールが一周目なら //
    if ( !_isGoal )
    {
      // ゴール表示 //
      gameGoalDetails.Show() ;
      // ゴールフラグを立てる //
      _isGoal = true ;
    }
    // 「ゴールした」記録を保存する //
    if ( !_isResult )
    {
      // リザルトゴール //
      if ( _showResultTime >= 2.0f )
      {
        // ゴールを表示 //
        gameGoalDetails.ShowResult ( Mathf.CeilToInt ( _nowTime * 100 ) ) ;

        // リザルトフラグを立てる //
        _isResult = true ;
      }

      // 待機時間を加算 //
      _showResultTime += Time.deltaTime ;
    }
  }



  //////////////////
  // スタートタイム //
  //////////////////
  private void SetStartTime()
  {
    // Called only when the local rail's countdown reaches 4 s.
    _startTime = Time.time ;
  }



  /////////////////////////////////////
  // ドライバーメーターのシェイダー切りかえ //
  /////////////////////////////////////
  private void UpdateDriverMeter()
  {
    // 電車属性 //
    if ( _Power == null )
    {
      return ;
    }

    // 時計の表示 //
    if ( !Config.isShowGoal )
    {
      // Same rounding as ShowLapTime; for example, 73.84 s gives 7384, drawn as 01:13.84 across
      // _time1[1..6].
      _nowTime = Time.time - _startTime ;
      _timeScore = TimeUtility.MakeTimeScore ( Mathf.CeilToInt ( _nowTime * 100 ) ) ;
      for ( int i = 1 ; i <= 6 ; i ++ )
      {
        _time1[i].texture = num[ _timeScore[i] ] ;
      }
    }

    // スピード //
    _speed = ( int ) _Power.GetComponent<Power>().GetSpeed() ;
    // SujiApp draws the speed digits from the truncated int.
    _sujiApp.SujiSTS( _speed ) ;

    // lap表示 //
    _lap.texture = numRed[ Config.lapCount[1] ] ;
  }
}
