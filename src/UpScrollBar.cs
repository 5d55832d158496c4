/*
 * Drives a shoe-dressing screen in three steps: a tool button picks a part category, a paged panel
 * of slots shows that category's sprites, and picking a slot applies the sprite to the shoe. The
 * tool methods set tool_id and myTextures and reset to page zero; Next and Previous move
 * panel_counter and refill the slots. SelectItemFromPanel turns slot plus page into an index into
 * myTextures. The static counter decides whether Update slides the panel open or closed, and
 * Update also sets the arrow buttons each frame. A flower overlay animation plays only when the
 * pick differs from the last one for that category.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UpScrollBar : MonoBehaviour {
    public GameObject UpScrollPanelUI;
    /// <summary>
    /// Page index from 0 to 3; each page covers eight entries of myTextures, starting at
    /// panel_counter * 8.
    /// </summary>
    public int panel_counter;

    // Type of panel
    private Sprite[] myTextures;
    //making array according to list of texture type
    public Sprite[] vampsTexture;
    public Sprite[] heelsTexture;
    public Sprite[] socksTexture;
    public Sprite[] skinColorTexture;
    public Sprite[] ornamentTexture;
    public Sprite[] sceneTexture;

    // Panel type
    public GameObject first_panel, first_panel_scene, last_panel_socks, last_panel_vamps;
    /// <summary>
    /// Category: 1 vamps, 2 heels, 3 socks, 4 skin color, 5 ornaments, 6 scene; Update,
    /// Change_Sprite_Panel and Change_Shoe_Sprite all branch on it.
    /// </summary>
    public int tool_id;
    private int selectItem_id;

    /// <summary>
    /// -1 means nothing has been chosen yet for that category, so the first pick always plays the
    /// animation.
    /// </summary>
    private int previousSelectedItem_Id_vamp = -1;
    private int previousSelectedItem_Id_heels = -1;
    private int previousSelectedItem_Id_socks = -1;
    private int previousSelectedItem_Id_skinColor = -1;
    private int previousSelectedItem_Id_ornaments = -1;
    private int previousSelectedItem_Id_scene = -1;
    private bool play_animation;
    //Shoe variable
    public GameObject heels;
    public GameObject vamp;
    public GameObject socks;
    public GameObject skinColor;
    public GameObject flower;
    public GameObject bow;
    public GameObject anklet;
    public GameObject jweles;
    public GameObject gamePlayBG;
    public GameObject FinalPageBG;
    public GameObject nextButton;
    public GameObject previousButton;
    public GameObject flowerAnimation;
    //for animation on change of sprite
    public Sprite blackOverlay;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

        if (counter == 0) {
            // Lerp with Time.deltaTime * 4 covers a frame-rate-dependent fraction of the remaining
            // distance each frame, easing toward y 1306 when closed and y -133 when open.
            UpScrollPanelUI.transform.localPosition = Vector3.Lerp(UpScrollPanelUI.transform.localPosition, new Vector3(0, 1306, 0), Time.deltaTime * 4);
        } else if (counter == 1) {
            UpScrollPanelUI.transform.localPosition = Vector3.Lerp(UpScrollPanelUI.transform.localPosition, new Vector3(0, -133, 0), Time.deltaTime * 4);

        }

        // Next and Previous clicks turn both arrows on, and these checks correct them on the
        // following frame: page 0 hides previous, page 3 hides next, and skin color and scene get
        // no next arrow on page 0.
        if (panel_counter == 0) {
            previousButton.SetActive(false);
            if (tool_id == 6 || tool_id == 4) {
                nextButton.SetActive(false);
            } else {
                nextButton.SetActive(true);
            }
        }
        if (panel_counter == 3) {
            nextButton.SetActive(false);
        }

    }

    /// <summary>
    /// Static, so every UpScrollBar instance shares one open/closed state; it is clamped to at most
    /// 1 when opening and to at least 0 when closing.
    /// </summary>
    public static int counter = 0;
    /// <summary>
    /// Activates the panel and raises counter to 1 so Update slides it toward the open position;
    /// repeated calls stay at 1.
    /// </summary>
    public void DownScrollPanel() {
        counter++;
        UpScrollPanelUI.SetActive(true);
        if (counter > 1) {
            counter = 1;
        }

    }
    public void UpScrollPanel() {
        counter--;
        if (counter < 0) {
            counter = 0;
        }

    }
    //selecting shoe components from the list 
    public void SelectItemFromPanel(int id) {
        // Slot ids are relative to the visible page; e.g. slot 3 on page 2 gives 3 + 2 * 8 = 19.
        selectItem_id = id + panel_counter * 8;
        Change_Shoe_Sprite();

        // Deactivating the panel and lowering counter closes it; the next DownScrollPanel
        // reactivates it and Update slides it open again.
        UpScrollPanelUI.SetActive(false);
        UpScrollPanel();

        // play_animation was just set by Change_Shoe_Sprite through CheckForAnimationPlay. The
        // coroutine is started by name, so the string must match the method name exactly.
        if (play_animation) {
            StartCoroutine("PlayFowerAnimation");
        }
    }

    // Panel Texture Animation
    #region "Panel texture animation"

    // Panel selectiion
    public void Vamp_button_clicked() {
        // Every tool method resets to page 0 and hides the last-page panels; myTextures must hold
        // at least as many sprites as the panel has slots, or the fill loop indexes past the
        // array.
        tool_id = 1;
        panel_counter = 0;
        myTextures = vampsTexture;
        first_panel.SetActive(true);
        first_panel_scene.SetActive(false);
        last_panel_vamps.SetActive(false);
        last_panel_socks.SetActive(false);

        int i = 0;
        // Each child of the panel is a slot whose first child carries the Image; slots are filled
        // in sibling order starting at index 0.
        foreach (Transform slot in first_panel.transform) {
            slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
            i++;
        }
        // Releases assets no longer referenced after the slot sprites are replaced.
        Resources.UnloadUnusedAssets();

    }
    public void Heels_button_clicked() {
        tool_id = 2;
        panel_counter = 0;
        myTextures = heelsTexture;
        first_panel.SetActive(true);
        first_panel_scene.SetActive(false);
        last_panel_vamps.SetActive(false);
        last_panel_socks.SetActive(false);

        int i = 0;
        foreach (Transform slot in first_panel.transform) {
            slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
            i++;
        }
        Resources.UnloadUnusedAssets();

    }
    public void Socks_button_clicked() {
        tool_id = 3;
        panel_counter = 0;
        myTextures = socksTexture;
        first_panel.SetActive(true);
        first_panel_scene.SetActive(false);
        last_panel_vamps.SetActive(false);
        last_panel_socks.SetActive(false);

        int i = 0;
        foreach (Transform slot in first_panel.transform) {
            slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
            i++;
        }
        Resources.UnloadUnusedAssets();

    }
    public void SkinColor_button_clicked() {
        tool_id = 4;
        panel_counter = 0;
        myTextures = skinColorTexture;
        first_panel.SetActive(true);
        first_panel_scene.SetActive(false);
        last_panel_vamps.SetActive(false);
        last_panel_socks.SetActive(false);

        int i = 0;
        foreach (Transform slot in first_panel.transform) {
            slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
            i++;
        }
        Resources.UnloadUnusedAssets();

    }
    public void Ornaments_button_clicked() {

        tool_id = 5;
        panel_counter = 0;
        myTextures = ornamentTexture;
        first_panel.SetActive(true);
        first_panel_scene.SetActive(false);
        last_panel_vamps.SetActive(false);
        last_panel_socks.SetActive(false);

        int i = 0;
        foreach (Transform slot in first_panel.transform) {
            slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
            i++;
        }
        Resources.UnloadUnusedAssets();

    }
    public void Scene_button_clicked() {
        tool_id = 6;// Scene no.6
        panel_counter = 0;
        myTextures = sceneTexture;
        // The scene category fills its own first-page panel instead of first_panel.
        first_panel.SetActive(false);
        first_panel_scene.SetActive(true);
        last_panel_vamps.SetActive(false);
        last_panel_socks.SetActive(false);

        int i = 0;
        foreach (Transform slot in first_panel_scene.transform) {
            slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
            i++;
        }
        Resources.UnloadUnusedAssets();

    }
    #endregion


    public void Next_Button_Clicked() {

        // Nothing here bounds panel_counter; Update hides the arrow that would leave the range 0
        // to 3.
        panel_counter++;
        nextButton.SetActive(true);
        previousButton.SetActive(true);
        Change_Sprite_Panel();
    }

    public void Previous_Button_Clicked() {
        panel_counter--;
        nextButton.SetActive(true);
        previousButton.SetActive(true);
        Change_Sprite_Panel();
    }

    /// <summary>
    /// Refills the slots for the current page: pages 0 to 2 fill first_panel from index 0, 8 or 16.
    /// Page 3 starts at 24 and uses last_panel_vamps for vamps, last_panel_socks for socks and
    /// ornaments, and first_panel otherwise. A page outside 0 to 3 leaves first_panel visible with
    /// its previous sprites.
    /// </summary>
    void Change_Sprite_Panel() {

        first_panel.SetActive(true);
        last_panel_vamps.SetActive(false);
        last_panel_socks.SetActive(false);

        if (panel_counter == 0) {
            int i = 0;
            foreach (Transform slot in first_panel.transform) {
                slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
                i++;
            }


        }
        if (panel_counter == 1) {
            int i = 8;
            foreach (Transform slot in first_panel.transform) {
                slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
                i++;
            }

        }
        if (panel_counter == 2) {

            int i = 16;
            foreach (Transform slot in first_panel.transform) {
                slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
                i++;
            }

        }
        if (panel_counter == 3) {
            if (tool_id == 1) {
                first_panel.SetActive(false);
                last_panel_vamps.SetActive(true);
                last_panel_socks.SetActive(false);
                int i = 24;
                foreach (Transform slot in last_panel_vamps.transform) {
                    slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
                    i++;
                }

            } else if (tool_id == 3 || tool_id == 5) {
                first_panel.SetActive(false);
                last_panel_vamps.SetActive(false);
                last_panel_socks.SetActive(true);
                int i = 24;
                foreach (Transform slot in last_panel_socks.transform) {
                    slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
                    i++;
                }

            } else {
                first_panel.SetActive(true);
                last_panel_vamps.SetActive(false);
                last_panel_socks.SetActive(false);
                int i = 24;
                foreach (Transform slot in first_panel.transform) {
                    slot.transform.GetChild(0).GetComponent<Image>().sprite = myTextures[i];
                    i++;
                }

            }

        }
    }

    //function for changing the sprite of selected product
    private void Change_Shoe_Sprite() {
        // Runs before the previous-id fields are updated, so the new pick is compared with the
        // last one.
        CheckForAnimationPlay();
        if (tool_id == 1) {
            vamp.GetComponent<Image>().sprite = myTextures[selectItem_id];
            vamp.GetComponent<Image>().enabled = true;
            previousSelectedItem_Id_vamp = selectItem_id;
        }
        if (tool_id == 2) {
            heels.GetComponent<Image>().sprite = myTextures[selectItem_id];
            heels.GetComponent<Image>().enabled = true;
            previousSelectedItem_Id_heels = selectItem_id;
        }
        if (tool_id == 3) {
            // Index 30 hides the socks image without assigning a sprite.
            if (selectItem_id == 30) {
                socks.GetComponent<Image>().enabled = false;
            } else {
                socks.GetComponent<Image>().sprite = myTextures[selectItem_id];
                socks.GetComponent<Image>().enabled = true;
            }
            previousSelectedItem_Id_socks = selectItem_id;
        }
        if (tool_id == 4) {
            skinColor.GetComponent<Image>().sprite = myTextures[selectItem_id];
            skinColor.GetComponent<Image>().enabled = true;
            previousSelectedItem_Id_skinColor = selectItem_id;
        }
        if (tool_id == 5) {
            // All four ornament images are hidden first, so only the one matching the new pick's
            // range stays visible: 0–5 flower, 6–17 bow, 18–23 jweles, 24–29 anklet; e.g. 19 shows
            // jweles. An index of 30 or more leaves all four hidden.
            flower.GetComponent<Image>().enabled = false;
            bow.GetComponent<Image>().enabled = false;
            jweles.GetComponent<Image>().enabled = false;
            anklet.GetComponent<Image>().enabled = false;
            if (selectItem_id < 6) {
                flower.GetComponent<Image>().sprite = myTextures[selectItem_id];
                flower.GetComponent<Image>().enabled = true;
            } else if (selectItem_id < 18 && selectItem_id > 5) {
                bow.GetComponent<Image>().sprite = myTextures[selectItem_id];
                bow.GetComponent<Image>().enabled = true;
            } else if (selectItem_id < 24 && selectItem_id > 17) {
                jweles.GetComponent<Image>().sprite = myTextures[selectItem_id];
                jweles.GetComponent<Image>().enabled = true;
            } else if (selectItem_id < 30 && selectItem_id > 23) {
                anklet.GetComponent<Image>().sprite = myTextures[selectItem_id];
                anklet.GetComponent<Image>().enabled = true;
            }
            previousSelectedItem_Id_ornaments = selectItem_id;
        }
        if (tool_id == 6) {
            // Sets the same sprite on the gameplay and final-page backgrounds without changing
            // their enabled state.
            gamePlayBG.GetComponent<Image>().sprite = myTextures[selectItem_id];
            FinalPageBG.GetComponent<Image>().sprite = myTextures[selectItem_id];
            previousSelectedItem_Id_scene = selectItem_id;
        }

    }


    /// <summary>
    /// Shows the overlay, sets the Animator bool "run" for two seconds of scaled time, then clears
    /// it and hides the overlay again.
    /// </summary>
    IEnumerator PlayFowerAnimation() {
        flowerAnimation.GetComponent<Image>().enabled = true;
        Animator anim = flowerAnimation.GetComponent<Animator>();
        anim.SetBool("run", true);

        yield return new WaitForSeconds(2f);


        anim.SetBool("run", false);
        flowerAnimation.GetComponent<Image>().enabled = false;
    }

    void CheckForAnimationPlay() {
        // The animation is suppressed only when the same index is picked again for the same
        // category; any other pick, including the first, sets play_animation true.
        if (tool_id == 1 && selectItem_id == previousSelectedItem_Id_vamp && previousSelectedItem_Id_vamp != -1) {
            play_animation = false;

        } else if (tool_id == 2 && selectItem_id == previousSelectedItem_Id_heels && previousSelectedItem_Id_heels != -1) {
            play_animation = false;

        } else if (tool_id == 3 && selectItem_id == previousSelectedItem_Id_socks && previousSelectedItem_Id_socks != -1) {
            play_animation = false;

        } else if (tool_id == 4 && selectItem_id == previousSelectedItem_Id_skinColor && previousSelectedItem_Id_skinColor != -1) {
            play_animation = false;

        } else if (tool_id == 5 && selectItem_id == previousSelectedItem_Id_ornaments && previousSelectedItem_Id_ornaments != -1) {
            play_animation = false;

        } else if (tool_id == 6 && selectItem_id == previousSelectedItem_Id_scene && previousSelectedItem_Id_scene != -1) {
            play_animation = false;

        } else {
            play_animation = true;
        }

    }

}
