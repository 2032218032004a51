using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TitleShowsTheLogoForTheLanguageAndItsMenuLeadsOn()
    {
        // Each language has its own logo except French, which falls back to the English one.
        // Chinese is split by region, so zh_TW differs from zh_CN.
        var logos = new[] { ("ja_JP.UTF-8", "logo_ja"), ("zh_CN.UTF-8", "logo_zh"), ("zh_TW.UTF-8", "logo_zh_TW"), ("en_US.UTF-8", "logo_en"), ("ko_KR.UTF-8", "logo_ko"), ("fr_FR.UTF-8", "logo_en") };
        foreach (var (lang, logo) in logos)
        {
            // A new Phone per language, since the language is set through LANG before the game
            // starts.
            Assert.Contains("TopCanvas(Clone)/TopLogo [" + logo + "]\n", new Phone(lang).Screen());
        }
        var phone = new Phone();
        // Entry 3 only opens the info page and changes no scene.
        Assert.Equal("OpenURL http://game-info.example\n", phone.Do("tap TopHooks.SelectMenu 3"));
        // Entry 2 prints nothing and, unlike a scene change, leaves no loading canvas behind.
        Assert.Equal("", phone.Do("tap TopHooks.SelectMenu 2", "wait 0.1"));
        Assert.DoesNotContain("LoadCanvas", phone.Screen());
        phone.Do("tap TopHooks.SelectMenu 4", "wait 0.1");
        Assert.Contains("CreditCanvas(Clone)\n", phone.Screen());
        // Back from the credits must reach the title before entry 1 can open the course select.
        phone.Do("tap BackTopHooks.Back", "wait 0.1", "tap TopHooks.SelectMenu 1", "wait 0.1");
        Assert.Contains("CourseCanvas(Clone)\n", phone.Screen());
    }

    [Fact]
    public void CreditsShowTheImageForTheLanguageAndGoBackToTheTitle()
    {
        var phone = new Phone("ko_KR.UTF-8");
        phone.Do("tap TopHooks.SelectMenu 4", "wait 0.1");
        string screen = phone.Screen();
        Assert.Contains("CreditCanvas(Clone)/Name [credit_ko]\n", screen);
        Assert.Contains("BackTopCanvas(Clone)/Back2\n", screen);
        // The credits use the Back2 button, not Back1.
        Assert.DoesNotContain("Back1", screen);
        phone.Do("tap BackTopHooks.Back", "wait 0.1");
        Assert.Contains("TopCanvas(Clone)/TopLogo [logo_ko]\n", phone.Screen());
        // A language without its own credit image gets credit_other rather than the English image.
        // "screen" inside Do returns the screen with the other output.
        Assert.Contains("Name [credit_other]", new Phone("de_DE.UTF-8").Do("tap TopHooks.SelectMenu 4", "wait 0.1", "screen"));
    }

    [Fact]
    public void CourseSelectPagesFadeInTheEntriesAndGoesBackToTheTitle()
    {
        var phone = new Phone();
        phone.Do("tap TopHooks.SelectMenu 1", "wait 0.1");
        // At 0.3 s only the first entry has begun to fade in. Course1 is there without its name,
        // and Course2 has not appeared.
        string screen = phone.Do("wait 0.2", "screen");
        Assert.Contains("CourseList/Course1\n", screen);
        Assert.DoesNotContain("Course1/Name", screen);
        Assert.DoesNotContain("CourseList/Course2", screen);
        // The first page has no Left arrow, and its page dots mark Page1.
        Assert.DoesNotContain("CourseCanvas(Clone)/Left", screen);
        Assert.Contains("CourseCanvas(Clone)/Right\n", screen);
        Assert.Contains("Page/Page1 [page_on]\nCourseCanvas(Clone)/Page/Page2 [page_off]", screen);
        // A button that is not shown cannot be tapped. Do returns this message instead.
        Assert.Equal("No button CourseHooks.SelectBeforePage is shown.\n", phone.Do("tap CourseHooks.SelectBeforePage"));
        Assert.Equal("No button CourseHooks.SelectCourse 2 is shown.\n", phone.Do("tap CourseHooks.SelectCourse 2"));

        // Two taps reach the last of three pages. Its first entry fills in by 0.8 s, and Course4
        // only shows by 1.4 s.
        phone.Do("tap CourseHooks.SelectNextPage", "tap CourseHooks.SelectNextPage", "wait 0.8");
        screen = phone.Screen();
        Assert.Contains("CourseList/Course1/Name \"Glass world challenge.\"\nCourseCanvas(Clone)/CourseList/Course1/Level\nCourseCanvas(Clone)/CourseList/Course1/NumLv [lv5]", screen);
        Assert.DoesNotContain("Course4/Name", screen);
        screen = phone.Do("wait 0.6", "screen");
        Assert.Contains("CourseList/Course4/Name \"Crazy for Speed.\"", screen);
        // The last page shows Left and hides Right, so a further SelectNextPage finds no button.
        Assert.Contains("CourseCanvas(Clone)/Left\n", screen);
        Assert.DoesNotContain("CourseCanvas(Clone)/Right", screen);
        Assert.Contains("Page/Page3 [page_on]", screen);
        Assert.Equal("No button CourseHooks.SelectNextPage is shown.\n", phone.Do("tap CourseHooks.SelectNextPage"));

        phone.Do("tap BackTopHooks.Back", "wait 0.1");
        Assert.Contains("TopCanvas(Clone)", phone.Screen());
    }

    [Fact]
    public void GameModeShowsTheCourseWithItsRecordAndLeadsToTheRaces()
    {
        var phone = new Phone();
        // The record is saved before Restart because Config reads the saved data only at start.
        int[] best = (int[])Config.myBestTime.Clone();
        best[6] = 12345;
        bool[] won = new bool[13];
        won[6] = true;
        PlayerPrefsX.SetIntArray("BestTime", best);
        PlayerPrefsX.SetBoolArray("WinLose", won);
        phone.Restart();
        // Entry 2 of page 2 is course 6, as (2 − 1) × 4 + 2 with four entries to a page. It
        // matches the index 6 given the record and the win.
        phone.Do("tap TopHooks.SelectMenu 1", "wait 1", "tap CourseHooks.SelectNextPage", "wait 1", "tap CourseHooks.SelectCourse 2");
        string screen = phone.Screen();
        Assert.Contains("Center/CourseView/Course [course6]\n", screen);
        Assert.Contains("CourseName \"The sanctuary of the Renaissance.\"\nGameModeCanvas(Clone)/Center/CourseNameBg/LevNum [lv3]\nGameModeCanvas(Clone)/Center/CourseNameBg/Crown [crown]", screen);
        Assert.Contains("Best/Time1 [num5]\nGameModeCanvas(Clone)/Center/Best/Time2 [num4]\nGameModeCanvas(Clone)/Center/Best/Time3 [num3]\nGameModeCanvas(Clone)/Center/Best/Time4 [num0]\nGameModeCanvas(Clone)/Center/Best/Time5 [num2]", screen);
        // The game mode screen goes back with BackMenu, not BackTop.
        Assert.Contains("BackMenuCanvas(Clone)\n", screen);
        Assert.DoesNotContain("BackTopCanvas", screen);
        // Course 1 has no saved win, so it shows no crown.
        Assert.DoesNotContain("Crown", phone.Do("tap BackMenuHooks.Back", "wait 1", "tap CourseHooks.SelectCourse 1", "screen"));

        phone.Do("tap GameModeHooks.SelectMultiPeer", "wait 0.1");
        Assert.Contains("MultiPeerMenuCanvas(Clone)", phone.Screen());
        Assert.Equal(Config.gameMode.Multi, Config.gameId);
    }

    [Fact]
    public void TrainSelectTurnsOnTheChosenTrainsEffect()
    {
        var phone = new Phone();
        phone.Do("tap TopHooks.SelectMenu 1", "wait 1", "tap CourseHooks.SelectCourse 1", "tap GameModeHooks.SelectTrain");
        string screen = phone.Screen();
        // The train select replaces the game mode canvases and uses the TrainSouko2 camera.
        Assert.Contains("TrainSelectCanvas(Clone)\ncameras: TrainSouko2/CameraWork (0.0, 0.0, 0.0)\n", screen);
        Assert.DoesNotContain("GameModeCanvas", screen);
        Assert.DoesNotContain("BackMenuCanvas", screen);

        phone.Do("tap TrainSelectHooks.SelectTrainDl");
        Assert.Equal(Config.trainType.Dl, Config.trainId);
        // Only the chosen train's particle effect exists. Choosing the Car removes the Dl's
        // effect.
        Assert.True(GameObject.Find("TrainSouko2/TrainDl/Carobj1/Particle System").activeSelf);
        Assert.Null(GameObject.Find("TrainSouko2/TrainCar/Carobj1/Particle System"));
        phone.Do("tap TrainSelectHooks.SelectTrainCar");
        Assert.Equal(Config.trainType.Car, Config.trainId);
        Assert.Null(GameObject.Find("TrainSouko2/TrainDl/Carobj1/Particle System"));

        phone.Do("tap TrainSelectHooks.SelectOk");
        screen = phone.Screen();
        Assert.Contains("GameModeCanvas(Clone)\n", screen);
        // Ok brings back the game mode screen and moves to the TrainSouko1 camera.
        Assert.Contains("BackMenuCanvas(Clone)\ncameras: TrainSouko1/CameraWork (0.0, 0.0, 0.0)\n", screen);
        Assert.DoesNotContain("TrainSelectCanvas", screen);

        // The chosen train carries into the race. The player is a TrainDl, and its crash gives the
        // matching TrainDlCrash.
        phone.Do("tap GameModeHooks.SelectTrain", "tap TrainSelectHooks.SelectTrainDl", "tap TrainSelectHooks.SelectOk", "tap GameModeHooks.SelectOne", "wait 0.06");
        Assert.Equal("TrainDl(Clone)", GameObject.FindWithTag("Player").name);
        phone.Do("wait 9.5", "push -30 0 0", "wait 2.5");
        Assert.NotNull(GameObject.Find("TrainDlCrash(Clone)"));
    }

    [Fact]
    public void EverySceneChangeShowsTheLoadingCanvasFirst()
    {
        var phone = new Phone();
        foreach (string tap in new[] { "TopHooks.SelectMenu 4", "BackTopHooks.Back", "TopHooks.SelectMenu 1", "BackTopHooks.Back", "TopHooks.SelectMenu 1" })
        {
            // The loading canvas appears on the tap itself and is gone 0.1 s later.
            Assert.Contains("LoadCanvas(Clone)\n", phone.Do("tap " + tap, "screen"));
            Assert.DoesNotContain("LoadCanvas", phone.Do("wait 0.1", "screen"));
        }
        phone.Do("wait 1", "tap CourseHooks.SelectCourse 1");
        Assert.Contains("LoadCanvas(Clone)\n", phone.Do("tap GameModeHooks.SelectMultiPeer", "screen"));
        // Back from the game mode also passes through loading and lands on the course select.
        Assert.Contains("LoadCanvas(Clone)\n", phone.Do("wait 0.1", "tap BackMenuHooks.Back", "screen"));
        Assert.Contains("CourseCanvas(Clone)\n", phone.Do("wait 0.1", "screen"));
    }
}
