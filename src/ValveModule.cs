/*
 * Rerolls the valve puzzle: all chains and handles in the scene are disabled, then one steam
 * outlet is picked and only its chain or handle is enabled.
 */
using UnityEngine;

public class ValveModule : MonoBehaviour {

    // Use this for initialization
    void Start () {
        restart();
        
    }


    public void restart()
    {
        ClickChain[] chains = FindObjectsOfType<ClickChain>();
        foreach (ClickChain chain in chains)
        {
            chain.canClick = false;
        }

        ClickHandle[] handles = FindObjectsOfType<ClickHandle>();
        foreach (ClickHandle handle in handles)
        {
            handle.canClick = false;
        }


        // a is 1 to 3 and b is 0 or 1, because the int overload excludes its upper bound. With b =
        // 0 and a = 2, steam2 stays idle while the rest leak, and only its chain is clickable.
        // With b = 1, only steam2 leaks, and only its handle is clickable.
        int a = Random.Range(1, 4);
        int b = Random.Range(0,2);
        if(b == 0)
        {
            Animator[] anims = this.GetComponentsInChildren<Animator>();
            foreach (Animator anim in anims)
            {
                if(anim.name != "steam" + a)
                {
                    anim.Play("steam_spreadingLoop");
                }
                else
                {
                    anim.Play("steam_idle");
                }
                
            }

            // anims[a - 1] relies on the child Animators being found in the order steam1, steam2,
            // steam3.
            anims[a - 1].GetComponentInChildren<ClickChain>().canClick = true;
        }
        else
        {
            Animator[] anims = this.GetComponentsInChildren<Animator>();
            foreach (Animator anim in anims)
            {
                if (anim.name == "steam" + a)
                {
                    anim.Play("steam_spreadingLoop");
                }
                else
                {
                    anim.Play("steam_idle");
                }

            }

            anims[a - 1].GetComponentInChildren<ClickHandle>().canClick = true;
        }
    }
}
