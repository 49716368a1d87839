/*
 * Bobs an object around its starting position along two independent sine waves, one per axis,
 * leaving depth unchanged.
 */
using UnityEngine;

public class FloatingImage : MonoBehaviour
{
    private enum FloatingDirection { Horizontal, Vertical, Both }

    [SerializeField] private float floatingMagnitudeHorizontal = 0.05f;
    [SerializeField] private float floatingSpeedHorizontal = 0.02f;
    [SerializeField] private float floatingMagnitudeVertical = 0.05f;
    [SerializeField] private float floatingSpeedVertical = 0.02f;

    private Vector3 originPos;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        originPos = gameObject.transform.position;
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The timer counts frames, not seconds, so at speed 0.02 a full cycle takes about 314
        // frames, and the offset stays within the magnitude, 0.05 units by default.
        timer++;
        gameObject.transform.position = new Vector3(
            originPos.x + Mathf.Sin(timer * floatingSpeedHorizontal) * floatingMagnitudeHorizontal,
            originPos.y + Mathf.Sin(timer * floatingSpeedVertical) * floatingMagnitudeVertical,
            originPos.z);
    }
}
