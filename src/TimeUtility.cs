/*
 * Splits a time in hundredths of a second, or a speed, into single decimal digits for digit
 * textures. Both methods fill and return the same static array, so each call overwrites the digits
 * that an earlier call returned.
 */
using UnityEngine ;

public class TimeUtility : MonoBehaviour {

  private static int _digit ;
  private static int _hundredths ;
  private static int _totalSeconds ;
  private static int _seconds ;
  private static int _minutes ;
  private static int[] _timeScore = new int[7] ;

  // 時計 //
  public static int[] MakeTimeScore( int time ) {
    // ミリ→分のこり,秒 //
    _totalSeconds = time / 100 ;
    // Example: 7384 gives 73 s and 84 hundredths, then 13 s and 1 min, so slots 1..6 hold 4, 8, 3,
    // 1, 1, 0, read as 01:13.84.
    _hundredths = time - ( _totalSeconds * 100 ) ;
    // 秒→分のこり,分//
    _seconds = _totalSeconds % 60 ;
    _minutes = _totalSeconds / 60 ;
    // An hour or more shows all nines.
    if ( _minutes >= 60 ) {
      // 60分こえている //
      _timeScore[6] = 9 ;
      _timeScore[5] = 9 ;
      _timeScore[4] = 9 ;
      _timeScore[3] = 9 ;
      _timeScore[2] = 9 ;
      _timeScore[1] = 9 ;
    } else {
      // 計算 //
      // 秒わりだし //
      _digit = _hundredths / 10 ;
      _timeScore[2] = _digit ;
      _hundredths -= _digit * 10 ;
      _timeScore[1] = _hundredths ;
      // 分わりだし //
      _digit = _seconds / 10 ;
      _timeScore[4] = _digit ;
      _seconds -= _digit * 10 ;
      _timeScore[3] = _seconds ;
      // 時わりだし //
      _digit = _minutes / 10 ;
      _timeScore[6] = _digit ;
      _minutes -= _digit * 10 ;
      _timeScore[5] = _minutes ;
    }
    return _timeScore ;
  }

  // スピード //
  public static int[] MakeSpeed( int speed ) {
    // 125 fills slot 3 with 1, slot 2 with 2 and slot 1 with 5; from 1000 upward, slot 3 exceeds
    // 9.
    _digit = speed / 100 ;
    _timeScore[3] = _digit ;
    speed -= _digit * 100 ;
    _digit = speed / 10 ;
    _timeScore[2] = _digit ;
    speed -= _digit * 10 ;
    _timeScore[1] = speed ;
    return _timeScore ;
  }
}
