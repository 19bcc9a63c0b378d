/*
 * Rotates the camera with a one-finger drag, only while FreeCamera's cameraSwitchCount is 4 and
 * BoundCam is false. Start sets a pitch of 32 degrees and no yaw; each drag is measured from where
 * the touch began and added to the angles saved at that moment.
 */
using UnityEngine;


public class TouchCamera1 : MonoBehaviour
{
    public RCC_Camera FreeCamera;
    private Vector2 oldTouchVector;
    private float oldTouchDistance;

    private Vector2?[] oldTouchPositions = {
                                               null,
                                               null
                                           };
    public bool BoundCam;
    Vector3 firstpoint;
    Vector3 secondpoint;
    private float xAngle, yAngle, xAngTemp, yAngTemp;

    void Start()
    {
        xAngle = 0f;
        yAngle = 32f;
        transform.rotation = Quaternion.Euler(yAngle, xAngle, 0);
    }
    void Update()
    {
        if (FreeCamera.cameraSwitchCount == 4 && !BoundCam) {
            if (Input.touchCount == 0) {
                oldTouchPositions[0] = null;
                oldTouchPositions[1] = null;

            }

            else {

                if (Input.GetTouch(0).phase == TouchPhase.Began) {
                    firstpoint = Input.GetTouch(0).position;

                    xAngTemp = xAngle;
                    yAngTemp = yAngle;
                }
                if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                    secondpoint = Input.GetTouch(0).position;
                    // A drag across the full screen width turns 180 degrees of yaw; on a 1080-wide
                    // screen, 540 pixels right adds 90 degrees.
                    xAngle = xAngTemp + (secondpoint.x - firstpoint.x) * 180 / Screen.width;
                    // Dragging up lowers the pitch, a full screen height being worth 90 degrees;
                    // the pitch is not clamped.
                    yAngle = yAngTemp - (secondpoint.y - firstpoint.y) * 90 / Screen.height;

                    transform.rotation = Quaternion.Euler(yAngle, xAngle, 0);

                }


            }
        }
    }
}
