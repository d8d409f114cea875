using UnityEngine;

public class PlantRotate : MonoBehaviour
{
    private Vector2 nowPos;
    private Vector2 prePos;
    private Vector2 deltaPos;

    private Vector2 nowPos2;
    private Vector2 prePos2;
    private Vector2 deltaPos2;

    public float c = 0;
    private float yaw = 0;
    private float pitch = 0;

    public GameObject flower = null;

    public float speed = 0.3f;
    public float zoomSpeed = 0.08f;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(flower == null) return;

        // 터치가 1개일 때 => 회전
        if (Input.touchCount == 1)
        {
            Touch touch1 = Input.GetTouch(0);

            // 손가락을 스크린에 터치(막 닿았을 때)
            if (touch1.phase == TouchPhase.Began)
            {
                // Starts the drag from the touch's position one frame earlier, so the first Moved
                // frame has a baseline to measure against.
                prePos = touch1.position - touch1.deltaPosition;
            }

            // 손가락으로 드래그하고 있을 때
            else if (touch1.phase == TouchPhase.Moved)
            {
                nowPos = touch1.position - touch1.deltaPosition;
                // Yaw and pitch build up in degrees. With speed 0.3, a 100 pixel drag turns
                // the camera 30 degrees.
                deltaPos = (nowPos - prePos) * speed;
                yaw += deltaPos.x;
                pitch += deltaPos.y;
                NewSetCameraPosition();
                // Moving the baseline forward makes each frame add only its own movement.
                prePos = nowPos;
            }
        }
        // 두 손가락으로 확대/축소
        else if (Input.touchCount == 2)
        {
            Touch touch1 = Input.GetTouch(0);
            Touch touch2 = Input.GetTouch(1);
            
            // 2개의 손가락으로 터치했을 때
            if (touch1.phase == TouchPhase.Began || touch2.phase == TouchPhase.Began)
            {
                // 1.x가 더 작은 경우
                if(touch1.position.x < touch2.position.x)
                {
                    prePos = touch1.position - touch1.deltaPosition;
                    prePos2 = touch2.position - touch2.deltaPosition;
                } 
                // 2.x가 더 작은 경우
                else 
                {
                    prePos = touch2.position - touch2.deltaPosition;
                    prePos2 = touch1.position - touch1.deltaPosition;
                }
            }

            // 2개 중 하나의 손가락을 뗐을 때
            else if (touch1.phase == TouchPhase.Ended || touch1.phase == TouchPhase.Canceled)
            {
                // When one finger lifts, the other one becomes the single drag baseline, so
                // rotation carries on without a jump.
                prePos = touch2.position - touch2.deltaPosition;
            } 
            else if (touch2.phase == TouchPhase.Ended || touch2.phase == TouchPhase.Canceled)
            {
                prePos = touch1.position - touch1.deltaPosition;
            }

            // 손가락으로 드래그하고 있을 때
            else if ((touch1.phase == TouchPhase.Moved) || (touch2.phase == TouchPhase.Moved))
            {
                if(touch1.position.x < touch2.position.x)
                {
                    nowPos = touch1.position - touch1.deltaPosition;
                    nowPos2 = touch2.position - touch2.deltaPosition;
                }
                else {
                    nowPos = touch2.position - touch2.deltaPosition;
                    nowPos2 = touch1.position - touch1.deltaPosition;
                }
                
                deltaPos = prePos - prePos2;
                deltaPos2 = nowPos - nowPos2;
                // This is the change in the left-to-right finger offset. Spreading the fingers
                // gives a negative x, and pinching them a positive one.
                Vector2 getDistance = (deltaPos2 - deltaPos) * zoomSpeed;
                if(getDistance.x > 0) {
                    // The distance c is held between 10 and 20 units. A positive x adds the
                    // magnitude, anything else subtracts it.
                    SetValueWithRange(ref c, getDistance.magnitude, 10, 20);
                }
                else {
                    SetValueWithRange(ref c, getDistance.magnitude*-1, 10, 20);
                }
                NewSetCameraPosition();
                if(touch1.position.x < touch2.position.x)
                {
                    prePos = touch1.position - touch1.deltaPosition;
                    prePos2 = touch2.position - touch2.deltaPosition;
                } 
                else 
                {
                    prePos = touch2.position - touch2.deltaPosition;
                    prePos2 = touch1.position - touch1.deltaPosition;
                }
            }
        }
    }

    // 타겟 바라보는 카메라 설정
    private void SetPlant() {
        // The plant model is found by the Player tag, the same tag Summoner1 uses to find the old
        // model.
        flower = GameObject.FindWithTag("Player");
        Vector3 delta = this.transform.position - flower.transform.position;
        yaw = 0;
        // Starts at yaw 0 and pitch 25 degrees, keeping the camera's current distance.
        pitch = 25;
        c = delta.magnitude;
        NewSetCameraPosition();
    }

    private void NewSetCameraPosition() {
        Vector3 setPos = new Vector3();
        // Places the camera on a sphere around the origin using spherical coordinates. With yaw 0,
        // pitch 0 and c=10, the camera sits at (0,0,-10) facing +z.
        setPos.x = c*Mathf.Sin(yaw*Mathf.Deg2Rad)*Mathf.Cos(pitch*Mathf.Deg2Rad);
        setPos.y = c*Mathf.Sin(pitch*Mathf.Deg2Rad);
        setPos.z = c*Mathf.Cos(pitch*Mathf.Deg2Rad)*Mathf.Cos(yaw*Mathf.Deg2Rad)*-1;
        this.transform.SetPositionAndRotation(setPos, GetNewCameraRotation());
    }

    private Quaternion GetNewCameraRotation() {
        Quaternion setRot = Quaternion.identity;
        // Turns the camera back toward the origin: it takes the orbit's pitch and the negated yaw.
        setRot.eulerAngles = new Vector3(pitch, yaw*-1, 0);
        return setRot;
    }

    private float SetValueWithRange(ref float value, float delta, float min, float max) {
        if(value + delta > max) {
            value = max;
        } else if (value + delta < min) {
            value = min;
        } else if(value <= max && value >= min) {
            value = value + delta;
        } else if(value > max && delta > 0) {
            value = max;
        } else if(value < min && delta < 0) {
            value = min;
        }
        return value;
    }

}
