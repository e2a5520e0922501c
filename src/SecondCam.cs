/*
 * Moves this object upward at speed while active. Prepare lowers the main camera's depth, so
 * cameras with a higher depth draw over it, and half a second later starts a crossfade from the
 * green sprite to the red one. End restores that depth, while Next stops the climb, jumps to a
 * fixed position and plays a cutscene animation and sound 28.
 */
using UnityEngine;

public class SecondCam : MonoBehaviour
{

    public float speed = 1.0f;
    public float _y;
    public Camera main;
    bool _isActive;

    public bool isActive { get { return _isActive; } set { _isActive = value; } }

    public SpriteRenderer renderer_red, renderer_green;
    public float alphaSpeed = 1.0f;
    public bool transition;

    float alpha;

    public Animator anim;

    void Update()
    {
        SmoothUp();
    }

    public void Prepare()
    {
        main.depth = -3.0f;
        isActive = true;
        Invoke("EnableTransition", 0.5f);
    }

    void EnableTransition()
    {
        transition = true;
    }

    public void End()
    {
        isActive = false;
        main.depth = -1.0f;
    }

    public void Next()
    {
        isActive = false;
        transform.position = new Vector3(0.3f, 49.6f, -10f);
        anim.Play("cutsceneslicer");
		AudioManager.GetInstance().Play(28); 
    }

    void SpriteTransition()
    {
        // The fade stops once alpha reaches 0.95, so it ends near full red, not exactly at it.
        if (alpha >= 0.95f)
            return;

        alpha += Time.deltaTime * alphaSpeed;
        renderer_red.color = new Color(1, 1, 1, alpha);
        renderer_green.color = new Color(1, 1, 1, 1f - alpha);

    }

    void SmoothUp()
    {
        if (!isActive) return;

        var v = transform.position;
        v.y += speed * Time.deltaTime;
        transform.position = v;

        if (transition)
        {
            SpriteTransition();
        }
    }
}
