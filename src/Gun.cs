/*
 * Fires bullet prefabs from this transform while a trigger signal or SetTrigger holds it pulled,
 * spacing shots by a per-shot cooldown and a longer salvo cooldown. Update polls the signal,
 * counts down waitTime while not ready, and calls Fire once ready; Fire spawns and pushes the
 * bullet and sets the next wait. With autoSalvo, shots after the first in a salvo continue without
 * the trigger.
 */
using UnityEngine;

/***
 * Gun script
 */
public class Gun : MonoBehaviour
{
    bool autoEngaged = false;
    bool triggerPulled = false;
    public IBoolSignal triggerSignal;

    public bool autoSalvo = false;

    public int shotCount;
    public float waitTime = 0;
    public bool ready = false;

    public float shotCooldown = 0.25f;
    public float salvoCooldown = 0.5f;
    public int shotsPerSalvo = 1;
    public float shotForce = 0;
    public GameObject bulletPrefab;

    void Start()
    {
        if(triggerSignal == null)
        {
            triggerSignal = GetComponent<IBoolSignal>();
        }
        if(triggerSignal == null)
        {
            // it's valid to not be hooked to a trigger, in this case, use SetTrigger
            Debug.LogWarning("didn't find a trigger signal!");
        }
    }

    void Update()
    {
        float deltaTime = Time.deltaTime;
        
        if (triggerSignal != null)
        {
            // Polling overwrites any value passed to SetTrigger, so SetTrigger only holds when no
            // signal is attached.
            triggerPulled = triggerSignal.getBoolSignal();
        }
        

        if(!ready) { 
            waitTime -= deltaTime;
        } else
        {
            if (triggerPulled || autoEngaged)
            {
                Fire();
            }
        }
        // Recomputed after the countdown, so the shot happens on the frame after waitTime reaches
        // zero.
        ready = (waitTime <= 0);
    }

    public void SetTrigger(bool isPulled)
    {
        triggerPulled = isPulled;
    }

    /**
     * Fire a bullet, setting how long we have to wait to fire another one
     */
    public GameObject Fire(GameObject prefab = null)
    {
        GameObject shotPrefab;
        if (prefab == null)
        {
            shotPrefab = Instantiate(bulletPrefab);
        }
        else
        {
            shotPrefab = Instantiate(prefab);
        }
        var bulletTx = shotPrefab.transform;
        bulletTx.position = transform.position;
        bulletTx.rotation = transform.rotation;
        var body = shotPrefab.GetComponent<Rigidbody2D>();
        if (body)
        {
            body.AddRelativeForce(Vector2.up * shotForce);
        }

        shotCount++;
        // Example: shotsPerSalvo 3, shotCooldown 0.25, salvoCooldown 0.5: shots one and two wait
        // 0.25 s, the third resets the count and waits 0.5 s.
        if (shotCount >= shotsPerSalvo)
        {
            autoEngaged = false; // you can't automatically restart until they let go and shake it off
            shotCount = 0;
            waitTime = Mathf.Max(shotCooldown, salvoCooldown);
        }
        else
        {
            if (autoSalvo) { 
                autoEngaged = true;
            }
            waitTime = shotCooldown;
        }

        return shotPrefab;
    }

    public void Reset()
    {
        triggerPulled = false;
        autoEngaged = false;
        waitTime = 0;
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawLine(transform.position, transform.position + (transform.up*5));
    }
}
