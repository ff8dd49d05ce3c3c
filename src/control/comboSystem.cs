using UnityEngine;

/*
    Script that works with inputs and returns a bool value.
    Check the bool value to determine whether or not a combo has been activated
    using this class 
 */

namespace control{
    public class comboSystem{

        /*
            Keys must be created in an array in the form keyCodes.
            example:
                new KeyCode[]{KeyCode.UpArrow,KeyCode.DownArrow,KeyCode.UpArrow,KeyCode.DownArrow}
            
            inBetween is the time available between input presses
            before the combo deactivates
        */
        public KeyCode[] keys; 
        public int index;
        public float inBetweenTime, lastKeyPressTime;


        //The class constructor
        public comboSystem(KeyCode[] k){
            index = 0;
            inBetweenTime = 0.5f;
            lastKeyPressTime = 0;

            keys = k;
        }
        
        /// <summary>
        /// Returns true only on the frame the last key is pressed in order. A gap longer than
        /// inBetweenTime resets progress to the first key.
        /// </summary>
        public bool check(){


            // This reset also restarts the timer and goes on to read this frame's key, so after a
            // long pause the first key of a combo is always accepted.
            if(Time.time > lastKeyPressTime + inBetweenTime){
                index = 0;
                lastKeyPressTime = Time.time;
            }
            if(index < keys.Length){
                // A wrong key does not reset the index; only the timeout does.
                if(Input.GetKeyDown(keys[index])){
                    lastKeyPressTime = Time.time;
                    index += 1;
                    // Index wraps to zero on completion, so the same combo can be entered again
                    // right away.
                    if(index >= keys.Length){
                        index = 0;
                        return true;
                    }
                    else{
                        return false;
                    }
                }
                else{
                    return false;
                }
            }else{
                return false;
            }
            
        }
    }

}
