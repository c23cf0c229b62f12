/*
 * A collectible target that faces a fixed point and, while the game is playing, moves along its
 * own down axis at a whole-number speed. After death or time over it moves back up instead. When
 * shot, Explosion spawns a score text, applies the effect chosen by the object's tag to Simulator,
 * and destroys the item. Items that leave the camera view are destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class Item : MonoBehaviour
{
    public GameObject FX_Explosion;

    public float defaultSpeed;

    public TextMesh scoreUp;

    private Transform thisTransform;

    private int type;

    private short currentSpeed;

    private Vector3 pointToLook;

    public virtual void Start()
    {
        // The checked cast drops the fraction and throws if the value falls outside the short
        // range; for example, a defaultSpeed of 2.7 gives a speed of 2.
        currentSpeed = checked((short)defaultSpeed);
        thisTransform = transform;
        pointToLook = new Vector3(-4.5f, 1.2f, -7.3f);
    }

    public virtual void Update()
    {
        // Turns to face pointToLook, then forces the x rotation to 90 degrees so only the other
        // axes follow the target.
        transform.LookAt(pointToLook);
        Vector3 eulerAngles = transform.eulerAngles;
        eulerAngles.x = 90;
        transform.eulerAngles = eulerAngles;
        // While alive and before time over, it moves only when the Simulator is playing. Translate
        // uses the item's own axes.
        if (Gibson.alive && !Simulator.timeOver)
        {
            if (Simulator.IsPlaying())
            {
                thisTransform.Translate(-Vector3.up * Time.deltaTime * currentSpeed);
            }
        }
        else
        {
            // After death or time over, the item moves the opposite way every frame, whether or
            // not the game is playing.
            thisTransform.Translate(Vector3.up * Time.deltaTime * currentSpeed);
        }
    }

    public virtual void Explosion()
    {
        // The score text spawns at the item's x and y at z = -0.5 with the prefab's rotation; the
        // branches below replace its text. Other tags keep the prefab text and are not destroyed
        // here.
        TextMesh scorMessage = (TextMesh)Instantiate(scoreUp, new Vector3(transform.position.x, transform.position.y, -0.5f), scoreUp.transform.rotation);
        if (transform.tag == "item_shot")
        {
            EffectManager.Play(EffectManager.SFX_GET_ITEM);
            Instantiate(FX_Explosion, transform.position, Quaternion.identity);
            // Destroy takes effect after the current frame, so the remaining lines of the branch
            // still run.
            Destroy(gameObject);
            Simulator.greatShotAllowed = true;
            Simulator.greatShotCounter = checked(Simulator.greatShotCounter + 1);
            scorMessage.text = TextLibrary.GetString(TextLibrary.TEXT_SHOT_POWER);
        }
        else
        {
            if (transform.tag == "item_clock")
            {
                EffectManager.Play(EffectManager.SFX_ITEM_TIME);
                Instantiate(FX_Explosion, transform.position, Quaternion.identity);
                Destroy(gameObject);
                Simulator.greatShotCounter = checked(Simulator.greatShotCounter + 1);
                // Clock, freeze and bomb items each add 10 to Simulator.timer; freeze and bomb
                // also set their Simulator flags.
                Simulator.timer += 10f;
                scorMessage.text = TextLibrary.GetString(TextLibrary.TEXT_CLOCK);
            }
            else
            {
                if (transform.tag == "item_freez")
                {
                    EffectManager.Play(EffectManager.SFX_ITEM_FREEZE);
                    Instantiate(FX_Explosion, transform.position, Quaternion.identity);
                    Destroy(gameObject);
                    Simulator.greatShotCounter = checked(Simulator.greatShotCounter + 1);
                    Simulator.timer += 10f;
                    scorMessage.text = TextLibrary.GetString(TextLibrary.TEXT_FREEZ);
                    Simulator.frozenTime = true;
                }
                else
                {
                    if (transform.tag == "item_bomb")
                    {
                        EffectManager.Play(EffectManager.SFX_ITEM_GRENADE);
                        Instantiate(FX_Explosion, transform.position, Quaternion.identity);
                        Destroy(gameObject);
                        Simulator.greatShotCounter = checked(Simulator.greatShotCounter + 1);
                        Simulator.timer += 10f;
                        scorMessage.text = TextLibrary.GetString(TextLibrary.TEXT_BOMB);
                        Simulator.bombTime = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes items once no camera renders them, so off-screen items do not pile up.
    /// </summary>
    public virtual void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
