/*
 * Each frame, derives the object's local velocity from how far its local position moved since the
 * last frame. It publishes whether the object is moving and its dominant direction as public
 * fields that other code can read.
 */
using UnityEngine;

public class IsMovingHOMEYAxis : MonoBehaviour
{
  private void Start()
  {
    this.trans = GetComponent<Transform>();
  }

  private void Update()
  {
    Vector3 vector = (this.trans.localPosition - this.prevLoc) / Time.deltaTime;
    // Whichever of x and y has the larger magnitude wins. On an exact tie such as (2, 2, 0), or
    // with no movement, no branch matches and direction keeps its previous value.
    if (vector.y > 0f && Mathf.Abs(vector.y) - Mathf.Abs(vector.x) > 0f)
    {
      this.direction = "up";
    }
    else if (vector.y < 0f && Mathf.Abs(vector.y) - Mathf.Abs(vector.x) > 0f)
    {
      this.direction = "down";
    }
    else if (vector.x > 0f && Mathf.Abs(vector.x) - Mathf.Abs(vector.y) > 0f)
    {
      this.direction = "right";
    }
    else if (vector.x < 0f && Mathf.Abs(vector.x) - Mathf.Abs(vector.y) > 0f)
    {
      this.direction = "left";
    }
    // Only x and y are tested, so motion purely along z sets itsmoving to false.
    if (vector.y > 0f || vector.x > 0f || vector.y < 0f || vector.x < 0f)
    {
      this.itsmoving = true;
    }
    else if (vector.y == 0f && vector.x == 0f)
    {
      this.itsmoving = false;
    }
    // Saved after the checks so that next frame's delta is measured from this frame's position.
    this.prevLoc = this.trans.localPosition;
  }

  public bool itsmoving;

  public string direction;

  /// <summary>
  /// Starts at the origin, so the first frame reports movement unless the object starts at local
  /// zero.
  /// </summary>
  private Vector3 prevLoc = Vector3.zero;

  private Transform trans;
}
