/*
 * Base component for game objects that need collider-based anchor points and sprite tint effects.
 * Start caches the BoxCollider2D and derives SizeX and SizeY from it before calling the virtual
 * Init, so subclasses can rely on the collider data there. Update drives two tint effects, a short
 * hit flash and a repeating blink, that share one frame counter and pause while Time.timeScale is
 * 0.
 */
using UnityEngine;

public class ElementBase : MonoBehaviour
{

    private int nChangeColorFrame;
    private bool bChangeColored;
    private bool bWudiColored;
    private BoxCollider2D boxCollider;

    private float sizeX = 0.2f;
    private float sizeY = 0.2f;

    // Use this for initialization
    void Start()
    {
        boxCollider = gameObject.GetComponent<BoxCollider2D>();
        if (boxCollider)
        {
            // SizeX is half the collider width and SizeY 30% of its height; without a collider
            // both stay 0.2.
            sizeX = boxCollider.size.x * 0.5f;
            sizeY = boxCollider.size.y * 0.3f;
        }
        Init();
    }

    protected virtual void Init()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0f)
        {
            return;
        }
        UpdateColor();
        UpdateWudiColor();
    }

    //figure out center position
    public Vector3 Center()
    {
        Vector3 pos = transform.position;
        if (boxCollider)
        {
            pos.x += boxCollider.center.x;
            pos.y += boxCollider.center.y;
        }
        return pos;
    }
    //figure out center 2d position
    public Vector2 Center2D()
    {
        Vector3 pos = Center();
        return new Vector2(pos.x, pos.y);
    }
    public float SizeX
    {
        get { return sizeX; }
    }
    public float SizeY
    {
        get { return sizeY; }
    }
    //figure out left position
    public Vector3 Left()
    {
        Vector3 pos = transform.position;
        if (boxCollider)
        {
            // Left and Down subtract the collider offset, while Center adds it.
            pos.x -= boxCollider.center.x;
        }
        return pos;
    }
    //figure out down position
    public Vector3 Down()
    {
        Vector3 pos = transform.position;
        if (boxCollider)
        {
            pos.y -= boxCollider.center.y;
        }
        return pos;
    }
    //change sprite color to white
    protected void UpdateColor()
    {
        if (!bChangeColored)
        {
            return;
        }
        nChangeColorFrame--;
        // ChangeColor sets the counter to 5, so the sprite returns to white on the fifth Update
        // after it; the reset fires only when the counter lands exactly on 0.
        if (nChangeColorFrame == 0)
        {
            GetComponent<tk2dSprite>().color = new Color32(255, 255, 255, 255);
        }
    }
    protected void UpdateWudiColor()
    {
        if (!bWudiColored)
        {
            return;
        }
        nChangeColorFrame++;
        // Here the counter counts up: frames 5 and 10 turn white, frame 15 turns tinted, and the
        // cycle repeats every 15 frames.
        if (nChangeColorFrame % 15 == 0)
        {
            GetComponent<tk2dSprite>().color = new Color32(255, 169, 169, 255);

        }
        else if (nChangeColorFrame % 5 == 0)
        {
            GetComponent<tk2dSprite>().color = new Color32(255, 255, 255, 255);
        }
    }
    public void StopWudiColor()
    {
        bWudiColored = false;
        GetComponent<tk2dSprite>().color = new Color32(255, 255, 255, 255);
    }
    public void StartWudiColor()
    {
        bWudiColored = true;
        GetComponent<tk2dSprite>().color = new Color32(255, 169, 169, 255);
    }
    public void ChangeColor()
    {
        bChangeColored = true;
        nChangeColorFrame = 5;
        GetComponent<tk2dSprite>().color = new Color32(255, 169, 169, 255);
    }
}
