/*
 * Picks one of four directions, or none, from two axis values and moves a transform by them each
 * frame. setMovement rewrites the Animator's Direction integer, and flips localScale.x for left
 * and right, only when a direction other than NONE differs from the stored one.
 */
using System;
using UnityEngine;

public class MovingScript
{
    public enum Dir { NONE, UP, DOWN, LEFT, RIGHT }

    /// <summary>
    /// The larger magnitude wins; on a tie the vertical axis decides, so (0.5, -0.5) gives DOWN and
    /// (0, 0) gives NONE.
    /// </summary>
    public static Dir getDirection(float sideX, float sideY)
    {
        if (Math.Abs(sideX) > Math.Abs(sideY))
        {
            return sideX > 0 ? Dir.RIGHT : Dir.LEFT;
        }
        return sideY > 0 ? Dir.UP : sideY < 0 ? Dir.DOWN : Dir.NONE;
    }

    // NONE (0) is idle; left and right share a mirrored sprite.
    public static void setAnimation(Animator animator, Dir direction, Transform transform)
    {
        animator.SetInteger("Direction", (int)direction);
        if (direction == Dir.LEFT || direction == Dir.RIGHT)
        {
            var scale = transform.localScale;
            scale.x = direction == Dir.LEFT ? -1 : 1;
            transform.localScale = scale;
        }
    }

    // A walker that turns gets its new animation here.
    public static void setMovement(Animator animator, Transform transform, Dir direction, float sideX, float sideY, float speed)
    {
        transform.Translate(new Vector3(sideX, sideY, 0) * speed * Time.deltaTime);
        if (direction != Dir.NONE && (int)direction != animator.GetInteger("Direction"))
        {
            setAnimation(animator, direction, transform);
        }
    }
}
