/*
 * Turns the attached transform from touch drags on Android, after an opening phase that sweeps the
 * yaw toward a fixed start angle. Each drag adds to target angles (rotationXtemp, rotationYtemp),
 * along with small smoothed random noise. The current angles chase those targets, are clamped, and
 * are blended into the rotation. Start saves the inspector limits and puts other limits in place
 * for the opening phase, and Update restores the saved ones once the start angle is reached. After
 * that, input is ignored while ingame_gui reports the game ended or paused.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {

	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;

    private float noisedeltaX = 0.0f;
    public float noiseX = 0.1f;
    private float noisedeltaY = 0.0f;
    public float noiseY = 0.1f;

	float rotationY = 0F;
    float rotationX = 0F;

    public float rotationXtemp = 0F;
    public float rotationYtemp = 0F;

    private bool is_start_position_reached = false;
    private float start_x_rot_value;
    /// <summary>
    /// The inspector limits saved in Start; they clamp the target angles on every active frame.
    /// </summary>
    private float x_max_limit, x_min_limit;
    private float y_min_limit, y_max_limit;

    void Awake()
    {
        is_start_position_reached = false;
        start_x_rot_value = -189;
    }

    void Start()
    {
        x_min_limit = minimumX;
        x_max_limit = maximumX;
        y_min_limit = minimumY;
        y_max_limit = maximumY;

        // These limits apply only during the opening sweep; Update puts the saved limits back when
        // it ends.
        minimumX = -360F;
        maximumX = 360F;

        minimumY = -10F;
        maximumY = 30F;
    }
	
	void Update ()
	{
        if (is_start_position_reached == false)
        {
            // First go to start position
            rotationXtemp = Mathf.MoveTowards(rotationXtemp, start_x_rot_value, 300 * Time.deltaTime);

            // Closes a third of the remaining gap per frame at time scale 1: a gap of 30 moves 10,
            // then about 6.7; at time scale 0 nothing moves.
            rotationX += (rotationXtemp - rotationX) / 3 * Time.timeScale;
            rotationY += (rotationYtemp - rotationY) / 3 * Time.timeScale;

            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
            rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);

            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(rotationY, rotationX, 0)), 20 * Time.deltaTime);

            // MoveTowards returns the target exactly once it is within one step, so exact equality
            // is enough to end the sweep.
            if (rotationXtemp == start_x_rot_value)
            {
                is_start_position_reached = true;

                minimumX = x_min_limit;
                maximumX = x_max_limit;

                minimumY = y_min_limit;
                maximumY = y_max_limit;
            }

            return;
        }

        if (ingame_gui.is_game_end || ingame_gui.is_game_paused)
            return;

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved && axes == RotationAxes.MouseXAndY)
            {
                // Rotate camera according to if zoom is made or not
                if (Gun.Zooming) {
                    // Make sensitivity low while zooming
                    sensitivityX = 0.3f;
                    sensitivityY = 0.3f;
                    
                }
                else {
                    // Make sensitivity normal
                    sensitivityX = 0.5f;
                    sensitivityY = 0.5f;
                }


                // Noise eases one hundredth of the way toward a random value weighted by the
                // cosine of time; integer Random.Range gives -10 to 9.
                noisedeltaX += ((Mathf.Cos(Time.time) * Random.Range(-10, 10) / 5.0f) * noiseX - noisedeltaX) / 100 * Time.timeScale;
                noisedeltaY += ((Mathf.Sin(Time.time) * Random.Range(-10, 10) / 5.0f) * noiseY - noisedeltaY) / 100 * Time.timeScale;

                rotationXtemp += Input.GetTouch(0).deltaPosition.x * sensitivityX + noisedeltaX;
                rotationYtemp += Input.GetTouch(0).deltaPosition.y * sensitivityY + noisedeltaY;

                rotationX += (rotationXtemp - rotationX) / 3 * Time.timeScale;
                rotationY += (rotationYtemp - rotationY) / 3 * Time.timeScale;

                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
                rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);

                // Pitch is negated here, unlike the opening phase.
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(-rotationY, rotationX, 0)), 9 * Time.deltaTime);                
            }
        }

        // Runs every active frame, with or without touch, so targets cannot drift past the saved
        // limits.
        if (rotationXtemp < x_min_limit)
            rotationXtemp = x_min_limit;
        else if (rotationXtemp > x_max_limit)
            rotationXtemp = x_max_limit;
        
        if (rotationYtemp > y_max_limit)
            rotationYtemp = y_max_limit;
        else if (rotationYtemp < y_min_limit)
            rotationYtemp = y_min_limit;
    }
}
