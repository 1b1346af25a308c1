// Stand-in for FingerGestures (global namespace): the gesture events the host passes as OnTap and OnDrag.
using UnityEngine;

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public class Gesture {
	public Vector2 Position { get; set; }
	public Vector2 StartPosition { get; set; }
	public GameObject Selection { get; set; }
	public float ElapsedTime { get; set; }
}

public class TapGesture : Gesture {
	public int Taps { get; set; } = 1;
}

// DeltaMove in screen pixels since the last drag event.
public class DragGesture : Gesture {
	public Vector2 DeltaMove { get; set; }
	public Vector2 TotalMove { get; set; }
	public ContinuousGesturePhase Phase { get; set; } = ContinuousGesturePhase.Updated;
}
