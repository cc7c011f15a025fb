/*
 * While `speaking` is true, a coroutine repositions this text once per frame above its parent's
 * sprite and then pushes it back inside the Pointer camera's view. `Start` must run first, since
 * it caches the transforms, both cameras, the collider and the starting local position. `MoveText`
 * computes the four edge screen positions in each pass. The edge helpers read those positions, so
 * they only make sense when called from that same pass.
 */
using UnityEngine;
using System.Collections;

public class overheadtextadjustment : MonoBehaviour
{
    private Camera cam;
    private Camera cam2d;
    private Vector3 s;
    private BoxCollider boxCollider;
    private float leftside;
    private float rightside;
    private float top;
    private float bottom;
    public bool speaking; 
    private Vector3 screenPosLeft;
    private Vector3 screenPosRight;
    private Vector3 screenPosTop;
    private Vector3 screenPosBottom;
    private Transform parentTrans;
    private Transform trans;
    private Vector3 originalLocalPos;
    private SpriteTranslator sp = null;
    
    void Start()
    {
        trans = transform;
        parentTrans = trans.parent;

        boxCollider = GetComponent<BoxCollider>();
        cam = GameObject.Find("Pointer").camera;
        cam2d = GameObject.Find("Camera2d").camera;
        
        // This is the text's starting offset in the parent's space, which is reprojected every
        // frame.
        originalLocalPos = parentTrans.InverseTransformPoint(trans.position);
        sp = parentTrans.GetComponent<SpriteTranslator>();
    }
    
    public IEnumerator MoveText()
    {
        while(speaking)
        {   
            float yPos = 0;
            float xPos = 0;

            if (sp != null)
            {
                // The height is the sprite height plus 16, plus the absolute vertical offset; for
                // example, height 32 with offset.y -10 gives 58.
                yPos = sp.SpriteRect.height + 16;

                if (sp.offset.y > 0)
                {
                    yPos += sp.offset.y;
                }

                else if (sp.offset.y < 0)
                {
                    yPos -= sp.offset.y;
                }

                // The horizontal offset also uses the absolute value, so xPos is never negative.
                if (sp.offset.x > 0)
                {
                    xPos += sp.offset.x;
                }

                else if (sp.offset.x < 0)
                {
                    xPos -= sp.offset.x;
                }
            }

            trans.localPosition = new Vector3(xPos, yPos, -50);
            // This maps the starting point through cam2d to screen space and then into the Pointer
            // camera's world. Only x and z are taken from it, and z is pushed 5 further; world y
            // keeps the value produced by the local position set above.
            Vector3 screenPos = cam2d.WorldToScreenPoint(parentTrans.TransformPoint(originalLocalPos));
            Vector3 newWorldPos = cam.ScreenToWorldPoint(screenPos);
            trans.position = new Vector3(newWorldPos.x, trans.position.y, newWorldPos.z + 5);

            leftside = trans.position.x - (boxCollider.size.x / 2);
            screenPosLeft = cam.WorldToScreenPoint(new Vector3(leftside, trans.position.y, trans.position.z));
            
            rightside = trans.position.x + (boxCollider.size.x /2);
            screenPosRight = cam.WorldToScreenPoint(new Vector3(rightside, trans.position.y, trans.position.z));
            
            // World z acts as screen vertical here: the bottom edge sits at the pivot and the top
            // is the collider's y size above it.
            top = trans.position.z + (boxCollider.size.y/1);
            screenPosTop = cam.WorldToScreenPoint(new Vector3(trans.position.x, trans.position.y, top));
            
            bottom = trans.position.z;
            screenPosBottom = cam.WorldToScreenPoint(new Vector3(trans.position.x, trans.position.y, bottom));

            // Each edge is checked on its own, so more than one correction can apply in a single
            // frame.
            if (screenPosLeft.x <= 0)
            {
                LeftSide();
            }

            if (screenPosRight.x >= cam.pixelWidth)
            {
                RightSide();
            }

            if (screenPosTop.y >= cam.pixelHeight)
            {
                Top();
            }

            if (screenPosBottom.y <= 0)
            {
                Bottom();
            }

            GetComponent<exSpriteFont>().enabled = true;
            
            yield return null;
        }
    }
    
    void LeftSide()
    {
        float wFront = screenPosRight.x - screenPosLeft.x;
        // This centres the box so its left edge lands 5 pixels from the screen's left edge; a
        // 100-pixel-wide box gets its centre at x 55.
        s = cam.ScreenToWorldPoint(new Vector3((wFront/2) + 5, screenPosLeft.y, screenPosLeft.z));

        trans.position = new Vector3(s.x, trans.position.y, trans.position.z);
    } 

    void RightSide()
    {
        float wFront = screenPosRight.x - screenPosLeft.x;
        // This mirrors `LeftSide`; on a 1024-pixel screen, a 100-pixel box gets its centre at 1024
        // - 50 - 5 = 969.
        s = cam.ScreenToWorldPoint(new Vector3((cam.pixelWidth - (wFront/2)) - 5, screenPosLeft.y, screenPosLeft.z));

        trans.position = new Vector3(s.x, trans.position.y, trans.position.z);
    } 

    void Top()
    {
        float hFront = screenPosTop.y - screenPosBottom.y;
        // Because the pivot is at the bottom edge, placing it at pixelHeight - hFront - 3 leaves
        // the top 3 pixels below the screen edge. Only z changes, since z is the axis that maps to
        // screen vertical.
        s = cam.ScreenToWorldPoint(new Vector3(screenPosTop.x, (cam.pixelHeight - hFront) - 3, screenPosTop.z));

        trans.position = new Vector3(trans.position.x, trans.position.y, s.z);
    } 

    void Bottom()
    {
        float hFront = screenPosTop.y - screenPosBottom.y;
        // The pivot is placed at screen y hFront + 3, and only z is updated.
        s = cam.ScreenToWorldPoint(new Vector3(screenPosBottom.x, hFront + 3, screenPosBottom.z));

        trans.position = new Vector3(trans.position.x, trans.position.y, s.z);      
    }  
}
