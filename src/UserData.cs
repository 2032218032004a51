/*
 * Wraps PlayerPrefs for play data; LoadPlayData uses the FirstFlg key to choose between storing
 * the current Config values as defaults and loading saved values into Config.
 */
using UnityEngine;

public class UserData : MonoBehaviour {

	//ユーザーデータを初期化
	public void LoadPlayData(){
		//初回
		if(this.LoadInt("FirstFlg") == 0){
			// On first launch the in-memory Config arrays become the stored defaults, and
			// Config.gameId stays as it is.
			this.SaveInt("FirstFlg",1);
			//ベスト記録の初期化
			PlayerPrefsX.SetIntArray("BestTime", Config.myBestTime);
			//勝敗の初期化
			PlayerPrefsX.SetBoolArray("WinLose",Config.myWinLose);
		//データ保存済み
		}else{
			//ゲームモードを取得
			if(this.LoadInt("GameId") == 1){
				Config.gameId = Config.gameMode.One;
			}
			if(this.LoadInt("GameId") == 2){
				Config.gameId = Config.gameMode.Multi;
			}
			if(this.LoadInt("GameId") == 3){
				Config.gameId = Config.gameMode.VR;
			}		

			//ベスト記録の取得
			Config.myBestTime = PlayerPrefsX.GetIntArray("BestTime");
			
			//勝敗の取得
			Config.myWinLose = PlayerPrefsX.GetBoolArray("WinLose");
		}
	}

	//ユーザーデータを保存(Int)
	public void SaveInt(string pName,int pData){
		PlayerPrefs.SetInt(pName,pData);
	}

	//ユーザーデータを保存（Int->Str）
	public void SaveIntStr(string pName,int pData){
		PlayerPrefs.SetString(pName,pData.ToString());
	}

	//ユーザーデータを保存(Str)
	public void SaveStr(string pName,string pData){
		PlayerPrefs.SetString(pName,pData);
	}
	
	//ユーザーデータを取得（Int)
	public int LoadInt(string pName){
		return PlayerPrefs.GetInt(pName,0);
	}

	//ユーザーデータを取得（Long)
	public long LoadLong(string pName){
		// A missing key yields an empty string, which long.Parse rejects with a FormatException;
		// numbers saved by SaveIntStr parse back.
		return long.Parse(PlayerPrefs.GetString(pName));
	}

	//ユーザーデータを取得(Str)
	public string LoadStr(string pName){
		return PlayerPrefs.GetString(pName);
	}
}
