/*
 * Relays course-list button presses to delegates assigned by a controller. SelectCourse passes the
 * chosen course number on, and the two page methods take no argument. Each method does nothing
 * while its delegate is null.
 */
using UnityEngine;

public class CourseHooks : MonoBehaviour {
    public delegate void ButtonHook(int pCourseNo);
    public delegate void ButtonHook2();

    public ButtonHook onSelectCourseHook;
    public ButtonHook2 onSelectNextPageHook;
    public ButtonHook2 onSelectBeforePageHook;

    public void SelectCourse(int pCourseNo) {
        if(onSelectCourseHook != null) {
            onSelectCourseHook.Invoke(pCourseNo);
        }
    }

    public void SelectNextPage() {
        if(onSelectNextPageHook != null) {
            onSelectNextPageHook.Invoke();
        }
    }

    public void SelectBeforePage() {
        if(onSelectBeforePageHook != null) {
            onSelectBeforePageHook.Invoke();
        }
    }
}
