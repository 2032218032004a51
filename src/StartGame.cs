/*
 * Bootstraps each scene: Awake fills Config and loads saved play data before any Start runs, then
 * Start shows the panels that match sceneId.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {

	//シーン生成時に表示する画面のタイプ
	public Config.sceneType sceneId;

	//各シーン独自の処理クラス
	public TopDetails topDetails;
	public CourseDetails courseDetails;
	public CreditDetails creditDetails;
	public MultiPeerMenuDetails multiPeerMenuDetails;

	//共用のメニュー制御クラス
	public BackTopDetails backTopDetails;
	public BackMenuDetails backMenuDetails;

	//===============================================
	//● 設定とプレー情報を読み込み、シーンの画面を表示する
	//===============================================
	void Awake(){
		//共有の設定値を取得
		GetComponent<Setting>().SetConfig();
		//プレー情報を読み込み
		GetComponent<UserData>().LoadPlayData();
	}
	
	/// <summary>
	/// Only the detail fields for the current sceneId are used, so the others may stay unassigned;
	/// a sceneId outside these five cases shows nothing.
	/// </summary>
	void Start () {
		//シーンに合わせて表示するアイテムなどを変更
		//タイトル
		if(this.sceneId == Config.sceneType.Top){
			topDetails.Show();
		}
		//コース選択
		else if(this.sceneId == Config.sceneType.Menu){
			courseDetails.Show();
			backTopDetails.Show();
		}
		//ゲーム開始選択
		else if(this.sceneId == Config.sceneType.Bluetooth){
			multiPeerMenuDetails.Show();
			backMenuDetails.Show();
		}
		//クレジット
		else if(this.sceneId == Config.sceneType.Credit){
			creditDetails.Show();
			backTopDetails.Show();
		}
		//ゲーム画面中
		else if(this.sceneId == Config.sceneType.Game){
			//汎用操作ボタンルール変更
			Config.isGamePlay = true;
		}
	}
}
