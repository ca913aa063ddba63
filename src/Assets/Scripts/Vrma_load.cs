/*
 * Loads a .vrma motion file chosen in a Windows file dialog and drives it on one of two VRM models
 * found in the scene by name, "VRM" or "VRM-0". Each loader names the spawned animation object
 * "VRMA" or "VRMA-0", and the stop, pause and rewind methods later find it again with
 * GameObject.Find under that name. The fields cache the models, the animation instances and their
 * Animation components, and all methods share them. Loading lowers a model by one unit on Y, and
 * stopping puts it back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniVRM10;
using System;
using System.Windows.Forms;
using System.Windows;


public class Vrma_load : MonoBehaviour
{
    /// <summary>
    /// Holds the most recent dialog result; both loaders overwrite it.
    /// </summary>
    private string path;
    public Vrm10Instance Vrm;
    public Vrm10AnimationInstance Vrma;
    public Vrm10Instance Vrm0;
    public Vrm10AnimationInstance Vrma0;

    /// <summary>
    /// Cached scene objects, filled on first use by name lookup so that later calls skip
    /// GameObject.Find.
    /// </summary>
    private GameObject _VRM;
    private GameObject _VRM_0;
    /// <summary>
    /// Pause toggles for the two models; true means the next call to the play method disables the
    /// Animation.
    /// </summary>
    private bool fg = true;
    private bool fg1 = true;
    /// <summary>
    /// Cached animation objects, set by the stop, play and rewind methods but not by the loaders.
    /// </summary>
    private GameObject _VRMA;
    private GameObject _VRMA_0;

    private Animation animation;
    private Animation animation0;
    // Start is called before the first frame update
    void Start()
    {
            

    }
    
    // Update is called once per frame
    void Update()
    {

    }

    //VRMA読み込み

    public async void onFileOpen()
    {
        // If no object named "VRM" exists, the method returns before the dialog opens.
        if(_VRM==null)
        {
            _VRM = GameObject.Find("VRM");


            if (_VRM == null)
            {
                return;
            }
            Vrm = _VRM.GetComponent<Vrm10Instance>();
        }

        // The previous animation object is destroyed before the dialog opens, so cancelling still
        // leaves the model without it; Unity carries out Destroy at the end of the frame.
        GameObject oldVrma = GameObject.Find("VRMA");
    
        if(oldVrma!=null) 
        {
            Destroy(oldVrma);
        }    
                
        path = FileDialogForWindows.FileDialog("VRMAを開く", new string[] { "vrma"});

        // A null or empty path means no file was chosen.
        if (string.IsNullOrEmpty(path))
        {
            return;
        }


        //ファイル読み込み

        {

            // The chain runs from parsed glTF data to VrmAnimationData to the importer and then to
            // a spawned instance; the using blocks dispose the parser data and the importer once
            // loading ends, while the spawned GameObject remains.
            using (var data = new UniGLTF.AutoGltfFileParser(path).Parse())
            {
                UniVRM10.VrmAnimationData vrmAnimation = new UniVRM10.VrmAnimationData(data);

                using (var loader = new UniVRM10.VrmAnimationImporter(vrmAnimation))
                {

                    {
                        var instance = await loader.LoadAsync(new UniGLTF.ImmediateCaller());
                        // This name is the key that Vrma_stop, Vrma_play and Vrma_play3 search
                        // for.
                        instance.name = "VRMA";

                        Vrma = instance.GetComponent<Vrm10AnimationInstance>();

                        // Binding the instance to the model's runtime is what makes the motion
                        // drive the model's skeleton.
                        Vrm.Runtime.VrmAnimation = Vrma;
                        Vrma.BoxMan.enabled = false;
                        // The model is lowered to Y = -1 while animating; Vrma_stop restores Y =
                        // 0.
                        _VRM.transform.position = new Vector3(0, -1, 0);

                        // This local variable hides the animation field, so the field is not
                        // updated here.
                        Animation animation = Vrma.GetComponent<Animation>();
                        if (animation != null)
                        {
                            animation.Play();
                        }
                    }

                }

            }

        }

        return;

    }

    /// <summary>
    /// Mirrors onFileOpen for the second model, "VRM-0", naming the result "VRMA-0" and placing the
    /// model at X = -1.4.
    /// </summary>
    public async void onFileOpen1()
    {
        if(_VRM_0==null)
        {
            _VRM_0 = GameObject.Find("VRM-0");


            if (_VRM_0 == null)
            {
                return;
            }
            Vrm0 = _VRM_0.GetComponent<Vrm10Instance>();
        }

        GameObject oldVrma0 = GameObject.Find("VRMA-0");
    
        if(oldVrma0!=null) 
        {
            Destroy(oldVrma0);
        }    
                
        path = FileDialogForWindows.FileDialog("VRMAを開く", new string[] { "vrma"});

        if (string.IsNullOrEmpty(path))
        {
            return;
        }


        //ファイル読み込み

        {

            using (var data = new UniGLTF.AutoGltfFileParser(path).Parse())
            {
                UniVRM10.VrmAnimationData vrmAnimation = new UniVRM10.VrmAnimationData(data);

                using (var loader = new UniVRM10.VrmAnimationImporter(vrmAnimation))
                {

                    {
                        var instance = await loader.LoadAsync(new UniGLTF.ImmediateCaller());
                        instance.name = "VRMA-0";
                        
                        Vrma0 = instance.GetComponent<Vrm10AnimationInstance>();

                        Vrm0.Runtime.VrmAnimation = Vrma0;
                        Vrma0.BoxMan.enabled = false;
                        _VRM_0.transform.position = new Vector3(-1.4f, -1, 0);

                        Animation animation = Vrma0.GetComponent<Animation>();
                        if (animation != null)
                        {
                            animation.Play();
                        }
                    }

                }

            }

        }

        return;

    }


//VRMA停止
    public void  Vrma_stop()
    {
        // Unbinds and releases the first model's animation, then restores the model's height.
        if(_VRM == null)
        {
            _VRM = GameObject.Find("VRM");
            
            if(_VRM == null)
            {
                return;
            }    
            Vrm = _VRM.GetComponent<Vrm10Instance>();    

        }

        _VRM.transform.position = new Vector3(0, 0, 0);


        // When _VRMA is already cached, this block is skipped, and the Vrma and animation fields
        // still hold whatever they held before.
        if(_VRMA == null)
        {
            _VRMA = GameObject.Find("VRMA");

            if(_VRMA == null)
            {
                return;
            }

            Vrma = _VRMA.GetComponent<Vrm10AnimationInstance>();

            animation = Vrma.GetComponent<Animation>();
        }



        if(Vrma != null)
        {
            // Dispose is followed by setting the field to null, so a repeated call does not
            // dispose the instance again.
            Vrma.Dispose();

            Vrma = null;
        }

        if(animation != null)
        {
            Destroy(animation);
        }

        // The runtime binding is cleared in a coroutine after the frame ends rather than
        // immediately.
        StartCoroutine(VRma_wait());
        
        // A managed collection followed by unloading unreferenced Unity assets frees memory left
        // by the released animation.
        GC.Collect();
        Resources.UnloadUnusedAssets();

    }
   

    private IEnumerator VRma_wait()
    {
        // This waits until the end of the frame, by which time the deferred Destroy of the
        // Animation component has run.
        yield return new WaitForEndOfFrame();

        if(_VRM == null)
        {
            _VRM = GameObject.Find("VRM");

            Vrm = _VRM.GetComponent<Vrm10Instance>();
        }

        Vrma = null; //破棄したVRMAは付け直さない

        // Assigning null leaves the model no longer driven by any animation.
        Vrm.Runtime.VrmAnimation = Vrma;

    }

//VRMA再生
    public void Vrma_play()
    {

        if(_VRM == null)
        {
            _VRM = GameObject.Find("VRM");

            if(_VRM == null)
                {
                    return;
                }

            Vrm = _VRM.GetComponent<Vrm10Instance>();
        }

        if(_VRMA == null)
        {
            _VRMA = GameObject.Find("VRMA");
            if(_VRMA == null)
            {
                return;
            }
        }


        Vrma = _VRMA.GetComponent<Vrm10AnimationInstance>();

        Vrm.Runtime.VrmAnimation = Vrma;

        if(Vrma != null)
        {
            animation = Vrma.GetComponent<Animation>();
        }


        if(animation != null)
        {
            // Worked example: fg starts true, so the first call sets enabled to false and fg to
            // false; the second call sets enabled to true.
            if(!fg)
            {
                Vrma.GetComponent<Animation>().enabled = true;
            }
            else 
            {
                Vrma.GetComponent<Animation>().enabled = false;
            }

        }

        // The flag flips even when no Animation component was found.
        fg = !fg;
    }

    //VRMA停止　VRM-0
    public void  Vrma_stop1()
    {
        if(_VRM_0 == null)
        {
            _VRM_0 = GameObject.Find("VRM-0");
            
            if(_VRM_0 == null)
            {
                return;
            }    
            Vrm0 = _VRM_0.GetComponent<Vrm10Instance>();    

        }

        _VRM_0.transform.position = new Vector3(-1.4f, 0, 0);


        if(_VRMA_0 == null)
        {
            _VRMA_0 = GameObject.Find("VRMA-0");

            if(_VRMA_0 == null)
            {
                return;
            }

            Vrma0 = _VRMA_0.GetComponent<Vrm10AnimationInstance>();

            animation0 = Vrma0.GetComponent<Animation>();
        }



        if(Vrma0 != null)
        {
            Vrma0.Dispose();

            Vrma0 = null;
        }

        if(animation0 != null)
        {
            Destroy(animation0);
        }

        StartCoroutine(VRma_wait1());
        
        GC.Collect();
        Resources.UnloadUnusedAssets();

    }
   

    /// <summary>
    /// Mirrors VRma_wait for the second model.
    /// </summary>
    private IEnumerator VRma_wait1()
    {
        yield return new WaitForEndOfFrame();

        if(_VRM_0 == null)
        {
            _VRM_0 = GameObject.Find("VRM-0");

            Vrm0 = _VRM_0.GetComponent<Vrm10Instance>();
        }

        Vrma0 = null; //破棄したVRMAは付け直さない

        Vrm0.Runtime.VrmAnimation = Vrma0;

    }

//VRMA再生
    public void Vrma_play1()
    {

        if(_VRM_0 == null)
        {
            _VRM_0 = GameObject.Find("VRM-0");

            if(_VRM_0 == null)
                {
                    return;
                }

            Vrm0 = _VRM_0.GetComponent<Vrm10Instance>();
        }

        if(_VRMA_0 == null)
        {
            _VRMA_0 = GameObject.Find("VRMA-0");
            if(_VRMA_0 == null)
            {
                return;
            }
        }


        Vrma0 = _VRMA_0.GetComponent<Vrm10AnimationInstance>();

        Vrm0.Runtime.VrmAnimation = Vrma0;

        if(Vrma0 != null)
        {
            animation0 = Vrma0.GetComponent<Animation>();
        }


        if(animation0 != null)
        {
            if(!fg1)
            {
                Vrma0.GetComponent<Animation>().enabled = true;
            }
            else 
            {
                Vrma0.GetComponent<Animation>().enabled = false;
            }

        }

        fg1 = !fg1;
    }

    /// <summary>
    /// Rewinds both animations to their start; if the first model or its animation is missing, the
    /// method returns before reaching the second.
    /// </summary>
    public void Vrma_play3()
    {

        if(_VRM == null)
        {
            _VRM = GameObject.Find("VRM");

            if(_VRM == null)
                {
                    return;
                }

            Vrm = _VRM.GetComponent<Vrm10Instance>();
        }

        if(_VRMA == null)
        {
            _VRMA = GameObject.Find("VRMA");
            if(_VRMA == null)
            {
                return;
            }
        }


        Vrma = _VRMA.GetComponent<Vrm10AnimationInstance>();
        Vrm.Runtime.VrmAnimation = Vrma;

        if(Vrma !=null)
        {
            animation = Vrma.GetComponent<Animation>();
        }

        if(animation != null)
        {
            // Rewind sets the time of every playing state back to zero without changing whether
            // the component is enabled.
            animation.Rewind();
        }


        if(_VRM_0 == null)
        {
            _VRM_0 = GameObject.Find("VRM-0");

            if(_VRM_0 == null)
                {
                    return;
                }

            Vrm0 = _VRM_0.GetComponent<Vrm10Instance>();
        }

        if(_VRMA_0 == null)
        {
            _VRMA_0 = GameObject.Find("VRMA-0");
            if(_VRMA_0 == null)
            {
                return;
            }
        }


        Vrma0 = _VRMA_0.GetComponent<Vrm10AnimationInstance>();

        Vrm0.Runtime.VrmAnimation = Vrma0;

        if(Vrma0 != null)
        {
            animation0 = Vrma0.GetComponent<Animation>();
        }


        if(animation0 != null)
        {

                animation0.Rewind();
        }
        

    }


    private void OnDestroy()
    {
        
        
    }



}
