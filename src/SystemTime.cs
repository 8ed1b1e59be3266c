using System;
using UnityEngine;

//+ Used to get time without UnityEngine
public static class SystemTime {
    //+ For singleton. Could init time if need.
    static double _timeAtLaunch = time;

    public static double time { 

        get {
    	    // Local wall-clock time. Ticks are 100 ns units, so seconds = ticks * 0.0000001, e.g.
    	    // 10,000,000 ticks is 1 s.
    	    DateTime now = DateTime.Now;
            long ticks = now.Ticks;

            //+ Where is from. ticks * 100 nanoseconds | millisec *1000
            double seconds = ticks * 0.0000001; 
            return seconds;
        }
    }

    public static double timeSinceLaunch {
        get {
            return time - _timeAtLaunch;
        }
    }
}
