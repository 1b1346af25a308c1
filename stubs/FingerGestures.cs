// Stand-in for FingerGestures (global namespace): the gesture events the host passes as OnTap and OnDrag.
using UnityEngine;

public class TapGesture { }

// DeltaMove in screen pixels since the last drag event.
public class DragGesture {
	public Vector2 DeltaMove { get; set; }
}
