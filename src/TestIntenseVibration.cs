/*
 * Test screen for IntenseVibration. OnGUI draws a 400-pixel column centred on the screen, with
 * buttons for fixed vibrations, the ten intensity levels at 50 and 200 ms, a fixed pattern, cancel
 * and quit. Each press goes through IntenseVibration.Instance, which creates its object on first
 * use.
 */
using UnityEngine;

public class TestIntenseVibration : MonoBehaviour {
    
    // Use this for initialization
    void Start() {
    }
    
    // Update is called once per frame
    void Update() {
    }
    
    void OnGUI() {
        GUILayout.BeginArea(new Rect(Screen.width/2f - 200, 0, 400, Screen.height));
        
        if(GUILayout.Button("Vibrate 50ms", GUILayout.MaxHeight(50))) {
            IntenseVibration.Instance.Vibrate(50);
        }
        if(GUILayout.Button("Vibrate 200ms", GUILayout.MaxHeight(50))) {
            IntenseVibration.Instance.Vibrate(200);
        }     
        
        // Intensity calls start a looping pattern (repeat 0), which IntenseVibration's Update
        // cancels when the given time runs out.
        for(int i=0; i<10; i++) {
            GUILayout.BeginHorizontal();
            if(GUILayout.Button("Vibrate 50ms (Intensity: " + i + ")", GUILayout.MaxHeight(50))) {
                IntenseVibration.Instance.Vibrate(50, i);
            }
            if(GUILayout.Button("Vibrate 200ms (Intensity: " + i + ")", GUILayout.MaxHeight(50))) {
                IntenseVibration.Instance.Vibrate(200, i);
            }
            GUILayout.EndHorizontal();
        }
        
        GUILayout.Space(25);
        
        if(GUILayout.Button("Vibrate Pattern", GUILayout.MaxHeight(50))) {
            long dot = 100; 
            long dash = 300;
            long pause = 100;
            // Android reads even entries as off times and odd entries as on times. This gives
            // three short buzzes, two long and three short, 2000 ms in all.
            long[] pattern = new long[] {
                pause,
                dot, pause, dot, pause, dot,
                
                pause, dash, pause, dash,
                
                pause, dot, pause, dot, pause, dot
                
            };
            // A repeat index of -1 plays the pattern once.
            IntenseVibration.Instance.Vibrate(pattern, -1);
        }
        
        if(GUILayout.Button("Cancel", GUILayout.MaxHeight(50))) {
            IntenseVibration.Instance.Cancel();
        }
        
        GUILayout.Space(25);
        
        if(GUILayout.Button("Exit", GUILayout.MaxHeight(50))) {
            Application.Quit();
        }
        GUILayout.EndArea();
    }
}
