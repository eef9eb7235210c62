using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Vibration wrapper: each call goes to the device's vibrator through mJVibrator; the intensity
/// calls play a pattern and cancel it when their time is up.
/// </summary>
public class IntenseVibration : MonoBehaviour {

/// The Singleton instance of the IntenseVibration class
public static IntenseVibration Instance {
        get {
            // Created on first use on a new GameObject, so calling Instance always gives a live
            // component.
            if(mInstance == null) {
                mInstance = new GameObject("IntenseVibrationObject").AddComponent<IntenseVibration>();
            }
            return mInstance;
        }
    }
    
    static IntenseVibration mInstance = null;
    
    /// The vibrator object
    static AndroidJavaObject mJVibrator;
    
    float mVibrateTimeLeft = 0;
    
    void Init() {
        // The vibrator is static, so it is fetched from the activity once.
        if(mJVibrator == null) {
            AndroidJavaObject activity = new AndroidJavaObject("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            mJVibrator = activity.Call<AndroidJavaObject>("getSystemService", "vibrator");
        }
    }
    
    public bool HasVibrator() {
        Init();
        return mJVibrator.Call<bool>("hasVibrator");
    }
    
    public void Vibrate(long milliseconds) {
        Init();
        mJVibrator.Call("vibrate", milliseconds);
    }
    
    List<long[]> mPatterns = new List<long[]>();
    
    public void Vibrate(long[] pattern, int repeat) {
        Init();
        mJVibrator.Call("vibrate", pattern, repeat);
    }
    
    public void Vibrate(long milliseconds, int intensity) {
        // Intensity must be 0 to 9; other values do nothing. Patterns are made in Awake, so they
        // exist as soon as Instance returns.
        if(intensity>=0 && intensity<10) {
            Vibrate(mPatterns[intensity], 0);
            // Milliseconds become seconds for the Update countdown, so 200 becomes 0.2.
            mVibrateTimeLeft = milliseconds / 1000f;
            return;
        }
        
    }
    
    public void Cancel() {
        Init();
        mJVibrator.Call("cancel");
    }

    void Awake() {
        Init();
        
        // Index i-1 holds {10-i, i*5}: intensity 0 gives {9, 5}, intensity 9 gives {0, 50}.
        for(int i = 1; i <= 10; i++) {
            mPatterns.Add(new long[] {10-i, i*5}); 
        }
    }
    
    void Update() {
        // Cancel fires once when the countdown goes below zero, which then resets it to 0.
        if(mVibrateTimeLeft < 0) {
            Cancel();
            mVibrateTimeLeft = 0;
        }
        if(mVibrateTimeLeft>0) {
            mVibrateTimeLeft -= Time.deltaTime;
        }
    }
}
