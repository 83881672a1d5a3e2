/// <summary>
/// Lists seven control states with fixed integer values from zero, serializable for Unity.
/// </summary>
[System.Serializable]
public enum ControlState
{
    WaitingForFirstTouch = 0,
    WaitingForSecondTouch = 1,
    MovingCharacter = 2,
    WaitingForMovement = 3,
    ZoomingCamera = 4,
    RotatingCamera = 5,
    WaitingForNoFingers = 6,
}
