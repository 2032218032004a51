/*
 * Shows the course selection canvas, four courses per page over three pages. Show wires the
 * CourseHooks callbacks, and SetInit caches the name and level widgets before ChangePage fills
 * them from Config.courseName and Config.courseLev through a page offset. Picking a course stores
 * its page-independent number in Config, hides this panel, shows the game mode panel and swaps the
 * top back button for the menu one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CourseDetails : UIBase
{
    public GameModeDetails gameModeDetails;
    public Texture2D[] numLev;
    public Texture2D[] pageMark;

    /// <summary>
    /// Slot 0 of these arrays stays empty; the loops fill indexes 1 to 4, and 1 to 3 for _page, to
    /// match the numbered child names.
    /// </summary>
    private Text[] _name = new Text[5];
    private RawImage[] _lev = new RawImage[5];

    private RawImage[] _page = new RawImage[4];
    private int _nowPage;

    public override void Show() {
        if (IsActive()) {
            return;
        }
        base.Show();

        CourseHooks button = GetCanvas.GetComponent<CourseHooks>();
        if (button == null) {
            return;
        }
        button.onSelectCourseHook = OnSelectCourse;
        button.onSelectNextPageHook = OnNextPage;
        button.onSelectBeforePageHook = OnBeforePage;

        SetInit();
    }

    public void SetInit() {
        for (int i = 1; i <= 4; i++) {
            _name[i] = GetCanvas.transform.FindChild("CourseList/Course" + i + "/Name").GetComponent<Text>();
            _lev[i] = GetCanvas.transform.FindChild("CourseList/Course" + i + "/NumLv").GetComponent<RawImage>();
        }

        // Every Show starts again at page 1.
        _nowPage = 1;

        for (int i = 1; i <= 3; i++) {
            _page[i] = GetCanvas.transform.FindChild("Page/Page" + i).GetComponent<RawImage>();
        }

        ChangePage(_nowPage);

    }

    public override void Hide() {
        if (!IsActive()) {
            return;
        }

        base.Hide();
    }

    public void OnSelectCourse(int pCourseNo) {

        Hide();

        // The course number counts across pages: slot 3 on page 2 gives offset 4, so
        // Config.courseNo becomes 7.
        int offset = GetOffsetNum(_nowPage);
        Config.courseNo = pCourseNo + offset;

		Config.isShowOpening = true;
		Config.isReady = false;

        gameModeDetails.Show();

        EditBack();

		GameModeDetails.singleton = gameModeDetails;
    }

    public void OnNextPage() {
        _nowPage++;
        ChangePage(_nowPage);
    }

    public void OnBeforePage() {
        _nowPage--;
        ChangePage(_nowPage);
    }


    void ChangePage(int nowPage) {
		for (int i = 1; i <= 4; i++) {
			GetCanvas.transform.FindChild("CourseList/Course"+i+"/Name").gameObject.SetActive (false);
			GetCanvas.transform.FindChild("CourseList/Course"+i+"/Level").gameObject.SetActive (false);
			GetCanvas.transform.FindChild("CourseList/Course"+i+"/NumLv").gameObject.SetActive (false);
			GetCanvas.transform.FindChild("CourseList/Course"+i).gameObject.SetActive (false);
		}

		// Turning ButtonFadeIn off and on reruns its OnDisable and OnEnable after every course
		// entry has been switched off.
		GetCanvas.gameObject.GetComponent<ButtonFadeIn> ().enabled = false;
		GetCanvas.gameObject.GetComponent<ButtonFadeIn> ().enabled = true;
        int offset = GetOffsetNum(nowPage);

        for (int i = 1; i <= 4; i++) {
            // Page 3 has offset 8, so slots 1 to 4 read courseName and courseLev entries 9 to 12;
            // numLev is indexed by the level value itself.
            _name[i].text = Config.courseName[i + offset];
            _lev[i].texture = numLev[Config.courseLev[i + offset]];
        }

        for (int i = 1; i <= 3; i++) {
            // pageMark[1] marks the current page and pageMark[0] the others.
            if (i == nowPage) {
                _page[i].texture = pageMark[1];
            } else {
                _page[i].texture = pageMark[0];
            }
        }

        // Left is hidden on page 1 and Right on any page above 2; page 2 turns both back on.
        if (nowPage == 1) {
            GetCanvas.transform.FindChild("Left").gameObject.SetActive(false);
        } else if (nowPage == 2) {
            GetCanvas.transform.FindChild("Left").gameObject.SetActive(true);
            GetCanvas.transform.FindChild("Right").gameObject.SetActive(true);
        } else {
            GetCanvas.transform.FindChild("Right").gameObject.SetActive(false);
        }
    }

    int GetOffsetNum(int nowPage) {
        return 4 * (nowPage - 1);
    }

    /// <summary>
    /// Swaps the back-to-top canvas for the back-to-menu one while game mode selection is open.
    /// </summary>
    void EditBack() {
        GameObject.FindGameObjectWithTag("GameController").GetComponent<StartGame>().backTopDetails.Hide();
        GameObject.FindGameObjectWithTag("GameController").GetComponent<StartGame>().backMenuDetails.Show();
    }


}
