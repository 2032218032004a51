/*
 * Fills the shared static Config tables for twelve courses each time SetConfig runs. Course names
 * and multiplayer menu labels are chosen by the device's system language. Point levels, iOS and
 * Android camera far values and two start offsets per course are the same for every language.
 * Course tables are written only at indices 1 to 12 and menu labels at 1 and 2, and index 0 is
 * never written here, so the Config arrays must have room for these indices.
 */
using UnityEngine;

public class Setting : MonoBehaviour {

	//コンフィグデータ設定
	public void SetConfig(){
		//パワーコンストの調整
		Config.powerCom_z = 1.6f * 50000 * 30;

		// Only exact SystemLanguage values are matched: Chinese and ChineseSimplified both take
		// the simplified names, and any language not listed falls through to the last branch.
		if(Application.systemLanguage == SystemLanguage.Japanese){
			//コース名
			Config.courseName[1] = "エジプト古代遺跡ＤＣ３０１６";
			// Trailing full-width spaces are part of several names here and in the Chinese
			// branches, so any trimming, length check or comparison of these strings sees them.
			Config.courseName[2] = "オリンポス神殿ＤＣ３０１６　";
			Config.courseName[3] = "スペースコロニークロスロード";
			
			Config.courseName[4] = "中国文明遺跡ＤＣ３０１６　　";
			Config.courseName[5] = "岩石地帯ガリオンロード　　　";
			Config.courseName[6] = "聖堂ルネッサンスハイウェイ　";
			
			Config.courseName[7] = "惑星軍事国家クロノスシティ　";
			Config.courseName[8] = "灼熱マグマ地帯スパイラル　　";
			Config.courseName[9] = "スピラ湖畔グラスロード　　　";
			
			Config.courseName[10] = "霧の都市グレネールシティ　　";
			Config.courseName[11] = "幻想ハイスクールウェイ　　　";
			Config.courseName[12] = "高速スピードスターロード　　";
			
		}else if(Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese){
			//コース名
			Config.courseName[1] = "埃及古代遗迹ＤＣ３０１６";
			Config.courseName[2] = "希腊古城堡ＤＣ３０１６　";
			Config.courseName[3] = "太空殖民站　　　　　　　";
			
			Config.courseName[4] = "中国文明遗迹ＤＣ３０１６";
			Config.courseName[5] = "岩石高速地区　　　　　　";
			Config.courseName[6] = "圣堂文艺复兴　　　　　　";
			
			Config.courseName[7] = "恒星军事基地　　　　　　";
			Config.courseName[8] = "火山高速地区　　　　　　";
			Config.courseName[9] = "玻璃世界大挑战　　　　　";
			
			Config.courseName[10] = "迷雾城市　　　　　　　";
			Config.courseName[11] = "童年的教室　　　　　　";
			Config.courseName[12] = "极限狂飙　　　　　　　";
		}else if(Application.systemLanguage == SystemLanguage.ChineseTraditional){
			//コース名
			Config.courseName[1] = "埃及古代遺跡ＤＣ３０１６";
			Config.courseName[2] = "希臘古城堡ＤＣ３０１６　";
			Config.courseName[3] = "太空殖民站　　　　　　　";
			
			Config.courseName[4] = "中國文明遺跡ＤＣ３０１６";
			Config.courseName[5] = "嵒石高速地區　　　　　　";
			Config.courseName[6] = "聖堂文藝複興　　　　　　";
			
			Config.courseName[7] = "恆星軍事基地　　　　　　";
			Config.courseName[8] = "火山高速地區　　　　　　";
			Config.courseName[9] = "玻璃世界大挑戰　　　　　";
			
			Config.courseName[10] = "迷霧城市　　　　　　　";
			Config.courseName[11] = "童年的教室　　　　　　";
			Config.courseName[12] = "極限狂飆　　　　　　　";
		}else if(Application.systemLanguage == SystemLanguage.English){
			//コース名
			Config.courseName[1] = "Ancient ruins of Egypt. DC3016.";
			Config.courseName[2] = "Ancient Greek Castle. DC3016.";
			Config.courseName[3] = "Space colony.";
			
			Config.courseName[4] = "Chinese cultural relics. DC3016.";
			Config.courseName[5] = "High speed rock area.";
			Config.courseName[6] = "The sanctuary of the Renaissance.";
			
			Config.courseName[7] = "Stellar military base.";
			Config.courseName[8] = "Volcanic high speed area.";
			Config.courseName[9] = "Glass world challenge.";
			
			Config.courseName[10] = "Foggy city.";
			Config.courseName[11] = "Childhood classroom.";
			Config.courseName[12] = "Crazy for Speed.";
		}else if(Application.systemLanguage == SystemLanguage.Korean){
			//コース名
			Config.courseName[1] = "이집트 고대유적 DC3016";
			Config.courseName[2] = "올림푸스신전 DC3016";
			Config.courseName[3] = "스페이스 콜로니 크로스로드";
			
			Config.courseName[4] = "중국문명 유적DC3016";
			Config.courseName[5] = "암석지대 갤리온 로드";
			Config.courseName[6] = "성당 르네상스 하이웨이";
			
			Config.courseName[7] = "혹성군사국가 크로노스 시티";
			Config.courseName[8] = "작열 마그마지대";
			Config.courseName[9] = "스피라호수 유리도로";
			
			Config.courseName[10] = "안개도시 크레넬시티";
			Config.courseName[11] = "환상의 하이스쿨도로";
			Config.courseName[12] = "초고속 스타로드";
		}else{
			//コース名
			Config.courseName[1] = "Ancient ruins of Egypt. DC3016.";
			Config.courseName[2] = "Ancient Greek Castle. DC3016.";
			Config.courseName[3] = "Space colony.";
			
			Config.courseName[4] = "Chinese cultural relics. DC3016.";
			Config.courseName[5] = "High speed rock area.";
			Config.courseName[6] = "The sanctuary of the Renaissance.";
			
			Config.courseName[7] = "Stellar military base.";
			Config.courseName[8] = "Volcanic high speed area.";
			Config.courseName[9] = "Glass world challenge.";
			
			Config.courseName[10] = "Foggy city.";
			Config.courseName[11] = "Childhood classroom.";
			Config.courseName[12] = "Crazy for Speed.";
		}

		// Labels follow the same language selection as the course names, so MultiPeerMenu needs at
		// least three slots.
		if(Application.systemLanguage == SystemLanguage.Japanese){
			Config.MultiPeerMenu[1] = "主催者になる";
			Config.MultiPeerMenu[2] = "参加する";
		}else if(Application.systemLanguage == SystemLanguage.ChineseSimplified ||
		         Application.systemLanguage == SystemLanguage.Chinese){
			Config.MultiPeerMenu[1] = "创建比赛";
			Config.MultiPeerMenu[2] = "参加比赛";
		}else if(Application.systemLanguage == SystemLanguage.ChineseTraditional){		
			Config.MultiPeerMenu[1] = "創建比賽";
			Config.MultiPeerMenu[2] = "參加比賽";
		}else if(Application.systemLanguage == SystemLanguage.English){
			Config.MultiPeerMenu[1] = "Host";
			Config.MultiPeerMenu[2] = "Client";
		}else if(Application.systemLanguage == SystemLanguage.Korean){
			Config.MultiPeerMenu[1] = "게임방 만든다";
			Config.MultiPeerMenu[2] = "참가한다";
		}else{
			// Unlisted languages get the same labels as English.
			Config.MultiPeerMenu[1] = "Host";
			Config.MultiPeerMenu[2] = "Client";
		}

		//コースごとの取得ポイントレベル
		Config.courseLev[1] = 1;
		Config.courseLev[2] = 1;
		Config.courseLev[3] = 2;
		Config.courseLev[4] = 2;
		Config.courseLev[5] = 3;
		Config.courseLev[6] = 3;
		Config.courseLev[7] = 4;
		Config.courseLev[8] = 4;
		Config.courseLev[9] = 5;
		Config.courseLev[10] = 5;
		Config.courseLev[11] = 6;
		Config.courseLev[12] = 6;

		//コースごとのカメラ設定
		Config.cameraFarIos[1] = 1000;
		Config.cameraFarIos[2] = 1000;
		Config.cameraFarIos[3] = 1000;
		Config.cameraFarIos[4] = 1000;
		Config.cameraFarIos[5] = 1000;
		Config.cameraFarIos[6] = 1000;
		Config.cameraFarIos[7] = 1000;
		Config.cameraFarIos[8] = 1000;
		Config.cameraFarIos[9] = 1000;
		Config.cameraFarIos[10] = 1000;
		Config.cameraFarIos[11] = 1000;
		Config.cameraFarIos[12] = 1000;

		// Android uses 500 for most courses, with 800 for course 6 and 350 for courses 9 and 11.
		Config.cameraFarAnd[1] = 500;
		Config.cameraFarAnd[2] = 500;
		Config.cameraFarAnd[3] = 500;
		Config.cameraFarAnd[4] = 500;
		Config.cameraFarAnd[5] = 500;
		Config.cameraFarAnd[6] = 800;
		Config.cameraFarAnd[7] = 500;
		Config.cameraFarAnd[8] = 500;
		Config.cameraFarAnd[9] = 350;
		Config.cameraFarAnd[10] = 500;
		Config.cameraFarAnd[11] = 350;
		Config.cameraFarAnd[12] = 500;

		//車のスタート位置設定
		Config.startOffsetPos1[1] = 0.0f;		//コース１のスタートポイント
		Config.startOffsetPos2[1] = 0.3f;

		Config.startOffsetPos1[2] = 0.0f;		//コース２のスタートポイント
		Config.startOffsetPos2[2] = 1.2f;

		Config.startOffsetPos1[3] = 0.0f;		//コース３のスタートポイント
		Config.startOffsetPos2[3] = 4.0f;
		
		Config.startOffsetPos1[4] = 0.0f;		//コース４のスタートポイント
		Config.startOffsetPos2[4] = 1.0f;
		
		Config.startOffsetPos1[5] = 0.8f;		//コース５のスタートポイント
		Config.startOffsetPos2[5] = 0.0f;

		Config.startOffsetPos1[6] = 0.7f;		//コース６のスタートポイント
		Config.startOffsetPos2[6] = 0.0f;

		Config.startOffsetPos1[7] = 0.0f;		//コース７のスタートポイント
		Config.startOffsetPos2[7] = 2.0f;

		Config.startOffsetPos1[8] = 0.0f;		//コース８のスタートポイント
		Config.startOffsetPos2[8] = 1.9f;

		Config.startOffsetPos1[9] = 0.0f;		//コース９のスタートポイント
		Config.startOffsetPos2[9] = 1.3f;

		Config.startOffsetPos1[10] = 0.0f;		//コース１０のスタートポイント
		Config.startOffsetPos2[10] = 3.1f;

		Config.startOffsetPos1[11] = 0.0f;		//コース１１のスタートポイント
		Config.startOffsetPos2[11] = 0.7f;

		Config.startOffsetPos1[12] = 0.0f;		//コース１２のスタートポイント
		Config.startOffsetPos2[12] = 2.1f;

		this.InitArrayConfig();
		this.SetArrayConfig();
	}

	//配列の中身を初期化
	private void InitArrayConfig(){
	}
	
	//配列の中身を変更
	private void SetArrayConfig(){
	}
}
