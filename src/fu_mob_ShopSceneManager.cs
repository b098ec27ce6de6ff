/*
 * Runs a step-by-step food-making mini game in which each level's order is either a cotton candy
 * or a "bareeto". ActivateLevel reads the next CustomLevels entry, builds a random target order
 * shown in a hint popup, and unlocks only the first few cones, bottles and molds. The player then
 * clicks cone, bottle, machine and then either mold and cotton, or sprinkles and tray. Each click
 * disables its own buttons, spawns a prefab, and after a delay or coroutine unlocks the next
 * button group and hand hint. The spawned objects are kept in the curr* fields and read later by
 * name and child index. When the product is dragged to the customer, CottonToCustomer compares
 * sprite names with the target, shows "matched" or "try again", and starts the next level.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The public methods are the entry points for button clicks and drag-completion callbacks. The
/// private coroutines and helpers carry each step forward to the next one.
/// </summary>
public class fu_mob_ShopSceneManager : MonoBehaviour
{


        /// <summary>
        /// Each cone entry needs a BoxCollider, a tk2dButtonBeldato and a SpriteRenderer on child
        /// 0, plus a child named "Cone" that the hint reads. Only the first N entries become
        /// clickable, where N comes from the level's cone value.
        /// </summary>
        [Space(10)]
        public GameObject[] coneParents;
        /// <summary>
        /// Bottle entries are read in two ways: through the child named "Bottle" when the hint is
        /// built, and through child 0 when one is clicked. The parent names select the particle
        /// colour in OnClickInitColor.
        /// </summary>
        [Space(10)]
        public GameObject[] colorParents;
        /// <summary>
        /// Mold entries expose a child named "Mold" for the hint and child 0 for the click. The
        /// sprite names "heart", "squarer", "star" and "triangle" drive every shape branch below.
        /// </summary>
        [Space(10)]
        public GameObject[] shapeParents;
        /// <summary>
        /// These sprinkle buttons are made clickable only in the bareeto flow, after the first
        /// bareeto stage appears.
        /// </summary>
        [Space(10)]
        public GameObject[] sprinkleParent;
        [Space(10)]
        public GameObject conePrefab;
        /// <summary>
        /// Child 0 holds a ParticleSystem and child 1 a SpriteRenderer. Once a bottle is chosen,
        /// child 1's sprite name stands for the chosen colour in every later comparison.
        /// </summary>
        public GameObject colorPrefab;
        public GameObject shapePrefab;
        public GameObject bareetoPrefab;
        public GameObject sprinklePrefab;
        public GameObject cottonCandyHintPrefab;
        public GameObject bareetoHintPrefab;

        [Space(10)]
        public CustomLevels[] customLevels;
        [Space(10)]
        public Color[] bottleParticlesColors;
        [Space(10)]
        public int currentDifLevel;
        [Space(10)]
        /*cotton candies sprites array*/
        public Sprite[] starCottonCandies;
        public Sprite[] squareCottonCandies;
        public Sprite[] triangleCottonCandies;
        public Sprite[] heartCottonCandies;


        /// <summary>
        /// Variants shown on the cone's "CottonShape" while the mold is in use. They are matched by
        /// name to the bottle sprite in the same way.
        /// </summary>
        public Sprite[] starCottonCandiesInMold;
        public Sprite[] squareCottonCandiesInMold;
        public Sprite[] triangleCottonCandiesInMold;
        public Sprite[] heartCottonCandiesInMold;


        /// <summary>
        /// Round cotton sprites used to tint the cone right after a bottle is picked. They are also
        /// matched by bottle sprite name.
        /// </summary>
        public Sprite[] circleCottonCandies;




        /*Sprinkles Sprite array*/
        [Space(10)]
        public Sprite[] sprinklesSprites;
        [Space(10)]
        public GameObject trayParent;
        [Space(10)]
        private GameObject currColorGameObj;
        private GameObject currConeGameObj;
        private GameObject currMoldGameObj;

        private GameObject currBareetoGameObj;
        /// <summary>
        /// The hint popup instance, destroyed on delivery together with the product.
        /// </summary>
        private GameObject currPopupHintGameObj;

        /// <summary>
        /// Counts the sprinkle buttons used this level. At four, the tray becomes clickable.
        /// </summary>
        private int sprinkleCount;

        /// <summary>
        /// Set from the level's whatfood value through ToString, so the enum member names must
        /// match these strings exactly.
        /// </summary>
        string currFood; //cottoncandy , bareeto , both
        /// <summary>
        /// Step counter for OnClickCottonCandy, starting at 1 and restored to 1 by ResetLevel.
        /// </summary>
        int clickCandyCount = 1 ;
        /// <summary>
        /// These hold the current level's unlock counts, copied from CustomLevels.
        /// </summary>
        int coneIndex;
        int colorIndex;
        int shapeInex;
        /// <summary>
        /// The bareeto stage number, which is also the last part of the Resources path of the stage
        /// sprite. It runs from 1 to 7.
        /// </summary>
        int bareetoClickCount = 1;
        /// <summary>
        /// The target order picked for the hint, compared with the player's result in
        /// CottonToCustomer.
        /// </summary>
        string shapeName;
        string colorName;
        string coneName;


    /// <summary>
    /// The first level is set up as soon as the component wakes.
    /// </summary>
    void Awake()
   {
        ActivateLevel();
   }    

    /// <summary>
    /// Prepares the next level. It resets and dims everything, picks a random order within the
    /// unlocked options, shows it in a hint popup, and unlocks the cones. On success
    /// currentDifLevel moves forward by one. Past the last level, only an error is logged after the
    /// reset.
    /// </summary>
    private void ActivateLevel()
    {
        ResetLevel();
        if (currentDifLevel < customLevels.Length)
        {
            // Clicks are turned off first, so only the groups unlocked below end up clickable.
            deActivateClicks(coneParents);
            deActivateClicks(colorParents);
            deActivateClicks(shapeParents);
            CustomLevels obj = customLevels[currentDifLevel];
            coneIndex = obj.cone ;
            colorIndex = obj.color ;
            shapeInex = obj.shape; 
            // The strings "bareeto", "cottoncandy" and "both" select the branch here and in every
            // later step. "both" has no actions anywhere in this class.
            currFood = obj.whatfood.ToString();

            if (currFood == "bareeto")
            {
                GameObject hintObj = Instantiate(bareetoHintPrefab);
                currPopupHintGameObj = hintObj;
                // Random.Range with int bounds excludes the upper bound, so only the unlocked
                // bottles can become the target. For example, a color count of 3 picks index 0, 1
                // or 2.
                colorName = colorParents[UnityEngine.Random.Range(0,colorIndex)].transform.Find("Bottle").GetComponent<SpriteRenderer>().sprite.name;
                Debug.Log(colorName);
                // Stage 7 is the last stage OnClickTrayMakeBareeto reaches, so the hint shows the
                // finished bareeto of the chosen colour.
                hintObj.transform.Find("Bareeto").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("fu_mob_Resources/Bareetos/"+ colorName +"/"+ 7);

            }
            else if (currFood == "cottoncandy")
            {
                GameObject hintObj = Instantiate(cottonCandyHintPrefab);
                currPopupHintGameObj = hintObj;
                // The same pick supplies both the hint's cone sprite and coneName, so the hint and
                // the check agree.
                int hintConeIndex = UnityEngine.Random.Range(0, coneIndex);
                hintObj.transform.Find("Cones").GetComponent<SpriteRenderer>().sprite = coneParents[hintConeIndex].transform.Find("Cone").GetComponent<SpriteRenderer>().sprite;
                coneName = coneParents[hintConeIndex].transform.Find("Cone").GetComponent<SpriteRenderer>().sprite.name;
                shapeName = shapeParents[UnityEngine.Random.Range(0, shapeInex)].transform.Find("Mold").GetComponent<SpriteRenderer>().sprite.name;
                Debug.Log(shapeName);
                colorName = colorParents[UnityEngine.Random.Range(0, colorIndex)].transform.Find("Bottle").GetComponent<SpriteRenderer>().sprite.name;
                Debug.Log(colorName);

                // The candy sprite is chosen by shape name, then by a sprite name equal to the
                // bottle name. With an unknown shape name, the hint's "Candy" keeps its prefab
                // sprite.
                if (shapeName == "heart")
                {
                    for (int i = 0; i < heartCottonCandies.Length; i++)
                    {
                        if (heartCottonCandies[i].name == colorName)
                        {
                            hintObj.transform.Find("Candy").GetComponent<SpriteRenderer>().sprite = heartCottonCandies[i];
                        }
                    }
                }
                else if (shapeName == "squarer")
                {
                    for (int i = 0; i < squareCottonCandies.Length; i++)
                    {
                        if (squareCottonCandies[i].name == colorName)
                        {
                            hintObj.transform.Find("Candy").GetComponent<SpriteRenderer>().sprite = squareCottonCandies[i];
                        }
                    }
                }
                else if (shapeName == "star")
                {
                    for (int i = 0; i < starCottonCandies.Length; i++)
                    {
                        if (starCottonCandies[i].name == colorName)
                        {
                            hintObj.transform.Find("Candy").GetComponent<SpriteRenderer>().sprite = starCottonCandies[i];
                        }
                    }
                }
                else if (shapeName == "triangle")
                {
                    for (int i = 0; i < triangleCottonCandies.Length; i++)
                    {
                        if (triangleCottonCandies[i].name == colorName)
                        {
                            hintObj.transform.Find("Candy").GetComponent<SpriteRenderer>().sprite = triangleCottonCandies[i];
                        }
                    }
                }
            }
            else if (currFood == "both")
            {

            }


            // Cones and bottles are both shown at full alpha, but the bottles' clicks are turned
            // off again at once. They become clickable only after a cone is chosen.
            activateCone(coneParents, coneIndex);
            activateColor(colorParents, colorIndex);
            deActivateClicks(colorParents);
            Debug.Log(currFood);
            // The cone hint is shown first because only cones are clickable at this point; colours
            // are shown at full alpha with their clicks off until a cone is picked.
            GameObject.Find("HandHintCone").GetComponent<HandHint>().ShowClickHint();
            // Incremented only here, so a level that fails the guard is never skipped past.
            currentDifLevel++;
        }
        else
        {
            Debug.LogError("currentDifLevel should be less than customLevels.Length");
        }
    }

    /// <summary>
    /// Dims every cone, bottle and mold to alpha 50 of 255 with clicks off. It hides the tray and
    /// zeroes the per-level counters so the next order starts from step one.
    /// </summary>
    private void ResetLevel()
    {
        Debug.Log("Reset Level");
        DeActivateAllThings(coneParents);
        DeActivateAllThings(colorParents);
        DeActivateAllThings(shapeParents);
        trayParent.GetComponent<Animator>().enabled = false;
        trayParent.transform.DOScale(new Vector3(0, 0, 0), 0.25f);
        trayParent.GetComponent<BoxCollider>().enabled = false;
        trayParent.GetComponent<tk2dButtonBeldato>().enabled = false;
        clickCandyCount = 1;
        bareetoClickCount = 1;
        sprinkleCount = 0;
    }

    /// <summary>
    /// Copies the clicked cone's sprite onto a fresh cone prefab and sets up its drag and click
    /// helpers. It then unlocks the bottles after a short delay.
    /// </summary>
    public void OnClickInitCone(GameObject obj)
    {
        deActivateClicks(coneParents);
        GameObject coneObj =  Instantiate(conePrefab);
        coneObj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = obj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
        coneObj.GetComponent<Animator>().SetTrigger("PlayInitConeAnim");
        // DragTray and ButtonClick are pointed at the GameObject named "ShopSceneManager".
        // DeliverCottonCandy later sets only the event name on the cone's DragTray and relies on
        // this target.
        coneObj.GetComponent<DragTray>().nextTool = GameObject.Find("ShopSceneManager").gameObject;
        coneObj.GetComponent<ButtonClick>().TargetObject = GameObject.Find("ShopSceneManager").gameObject;
        currConeGameObj = coneObj;
        Debug.Log(obj.name);
        StartCoroutine(Co_OnClickInitCone());

    }

    /// <summary>
    /// The 0.3 second wait lets the cone animation begin before the bottles and their hint become
    /// active.
    /// </summary>
    IEnumerator Co_OnClickInitCone()
    {
        yield return new WaitForSeconds(0.3f);
        activateColor(colorParents, colorIndex);
        GameObject.Find("HandHintCone").GetComponent<HandHint>().HideClickHint();
        GameObject.Find("HandHintColor").GetComponent<HandHint>().ShowClickHint();
    }

    /// <summary>
    /// Spawns the bottle prefab, colours its particles by the clicked parent's name, and tints the
    /// cone with the matching round cotton. The timed pour runs in Co_activateColor.
    /// </summary>
    public void OnClickInitColor(GameObject obj)
    {       
        GameObject.Find("HandHintColor").GetComponent<HandHint>().HideClickHint();      
        deActivateClicks(colorParents);       
        GameObject colorObj = Instantiate(colorPrefab);
        currColorGameObj = colorObj;       

        // MainModule is a struct, but Unity writes assignments to it through to the particle
        // system, so setting startColor below changes the live system.
        ParticleSystem.MainModule settings = colorObj.transform.GetChild(0).GetComponent<ParticleSystem>().main;

        // Any parent name outside these six leaves the prefab's own particle colour.
        if(obj.name == "BlueBottleParent")
        {
            settings.startColor = bottleParticlesColors[0];
        }
        else if (obj.name == "GreenBottleParent")
        {
            settings.startColor = bottleParticlesColors[1];
        }
        else if (obj.name == "PinkBottleParent")
        {
            settings.startColor = bottleParticlesColors[2];
        }
        else if (obj.name == "PurpleBottleParent")
        {
            settings.startColor = bottleParticlesColors[3];
        }
        else if (obj.name == "RedBottleParent")
        {
            settings.startColor = bottleParticlesColors[4];
        }
        else if (obj.name == "YellowBottleParent")
        {
            settings.startColor = bottleParticlesColors[5];
        }


        // From here on, child 1's sprite name is the chosen colour used by every later match,
        // including CottonToCustomer.
        colorObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = obj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;

        // This tints the cone's cotton with the round candy whose sprite name equals the chosen
        // bottle sprite name. The cone already exists: colour clicks open only after a cone click.
        for (int i = 0; i < circleCottonCandies.Length; i++)
        {
            if (circleCottonCandies[i].name == currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name)
            {
                currConeGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = circleCottonCandies[i];
            }
        }
        colorObj.GetComponent<Animator>().SetTrigger("PlayInitColorAnim");
        StartCoroutine(Co_activateColor(colorObj));
        
    }

    /// <summary>
    /// Pours for 0.7 + 3 seconds, stops the particles, plays the closing animation, and only then
    /// unlocks the machine. The machine stays unclickable during the pour.
    /// </summary>
    IEnumerator Co_activateColor(GameObject obj)
    {
        yield return new WaitForSeconds(0.7f);
        obj.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(3f);
        obj.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        obj.GetComponent<Animator>().SetTrigger("PlayComColorAnim");
        activateClicks(GameObject.Find("MachineParent").gameObject);
        GameObject.Find("HandHintMachine").GetComponent<HandHint>().ShowClickHint();
    }

    /// <summary>
    /// Starts the machine and its 5 second spin. The machine part at child 1 of "MachineParent"
    /// tilts to -40 degrees on z and is rotated back by the coroutine.
    /// </summary>
    public void OnClickStartMachine(GameObject obj)
    {       
        deActivateClicks(GameObject.Find("MachineParent").gameObject);
        obj.transform.GetChild(0).GetComponent<Animator>().SetTrigger("PlayMachineAnim");
        StartCoroutine(Co_OnClickStartMachine(obj));
        GameObject.Find("HandHintMachine").GetComponent<HandHint>().HideClickHint();
        GameObject.Find("MachineParent").transform.GetChild(1).DOLocalRotate(new Vector3(0,0,-40), 0.5f);
    }

    IEnumerator Co_OnClickStartMachine(GameObject obj)
    {
        // The tween length matches the 5 second wait, so the cotton is fully opaque white when the
        // next step unlocks.
        currConeGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f),5);
        yield return new WaitForSeconds(5f);

        obj.transform.GetChild(0).GetComponent<Animator>().enabled = false;
        GameObject.Find("MachineParent").transform.GetChild(1).DOLocalRotate(new Vector3(0, 0, 0), 0.5f);
        // The cone's Animator is removed once it has played, leaving the cone's transform to the
        // DragTray and tweens that follow.
        Destroy(currConeGameObj.GetComponent<Animator>());
        Debug.Log(currFood);
        // The food type decides what comes next: the tray animation for a bareeto, or the unlocked
        // molds for cotton candy.
        if (currFood == "bareeto")
        {
            trayParent.GetComponent<Animator>().enabled = true;
            GameObject.Find("TrayParent").GetComponent<Animator>().SetTrigger("playTrayAnim");
        }
        else if (currFood == "cottoncandy")
        {
            activateMold(shapeParents, shapeInex);
        }
        else if (currFood == "both")
        {

        }
        // This arms the cone's DragTray for both food types. For cotton candy, OnClickInitMold
        // arms it again after a mold is picked.
        InitCottonCandy();

    }

    /// <summary>
    /// Spawns the clicked mold and shows the in-mold cotton that matches the mold shape and chosen
    /// colour. The cone's "CottonShape" grows to full size over 0.5 seconds.
    /// </summary>
    public void OnClickInitMold(GameObject obj)
    {        
        deActivateClicks(shapeParents);        
        GameObject moldObj = Instantiate(shapePrefab);
        moldObj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = obj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
        currMoldGameObj = moldObj;        
        StartCoroutine(Co_OnClickInitMold(moldObj));
        // The mold's sprite name is the shape key. CottonToMoldCompleted and OnClickCottonCandy
        // read it again from currMoldGameObj.
        string moldGameObjName = obj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name;
        Debug.Log(moldGameObjName);

       
        if (moldGameObjName == "heart")
        {
            for (int i = 0; i < heartCottonCandiesInMold.Length; i++)
            {
                Debug.Log(heartCottonCandiesInMold[i].name);               
                Debug.Log(currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name);               
                // The comparison uses the colour object's child 1 sprite, so a bottle must have
                // been chosen before a mold click.
                if (heartCottonCandiesInMold[i].name.Equals(currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name))
                {
                    currConeGameObj.transform.Find("CottonShape").GetComponent<SpriteRenderer>().sprite = heartCottonCandiesInMold[i];
                }
            }
            currConeGameObj.transform.Find("CottonShape").transform.DOScale(new Vector3(1,1,1),0.5f);
        }
        
        else if (moldGameObjName == "squarer")
        {
            for (int i = 0; i < squareCottonCandiesInMold.Length; i++)
            {
                if (squareCottonCandiesInMold[i].name.Equals(currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name))
                {
                    currConeGameObj.transform.Find("CottonShape").GetComponent<SpriteRenderer>().sprite = squareCottonCandiesInMold[i];
                }
            }
            currConeGameObj.transform.Find("CottonShape").transform.DOScale(new Vector3(1, 1, 1), 0.5f);
        }
        else if (moldGameObjName == "star")
        {
            for (int i = 0; i < starCottonCandiesInMold.Length; i++)
            {
                if (starCottonCandiesInMold[i].name.Equals(currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name))
                {
                    currConeGameObj.transform.Find("CottonShape").GetComponent<SpriteRenderer>().sprite = starCottonCandiesInMold[i];
                }
            }
            currConeGameObj.transform.Find("CottonShape").transform.DOScale(new Vector3(1, 1, 1), 0.5f);
        }
        else if (moldGameObjName == "triangle")
        {
            for (int i = 0; i < triangleCottonCandiesInMold.Length; i++)
            {
                if (triangleCottonCandiesInMold[i].name.Equals(currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name))
                {
                    currConeGameObj.transform.Find("CottonShape").GetComponent<SpriteRenderer>().sprite = triangleCottonCandiesInMold[i];
                }
            }
            currConeGameObj.transform.Find("CottonShape").transform.DOScale(new Vector3(1, 1, 1), 0.5f);
        }

    }
    /// <summary>
    /// The 0.5 second wait lets the mold animation play before the cone's drag is armed again.
    /// </summary>
    IEnumerator Co_OnClickInitMold(GameObject obj)
    {
        obj.GetComponent<Animator>().SetTrigger("PlayMoldAnim");
        // more mold to center;

        yield return new WaitForSeconds(0.5f);
        InitCottonCandy();

    }

    /// <summary>
    /// This only re-arms the cone's DragTray. Its positions and target were set when the cone was
    /// created.
    /// </summary>
    private void InitCottonCandy()
    {
        currConeGameObj.GetComponent<DragTray>().InitiateObject();
    }

    /*this cone will go towards customer and bring result , then i will destroy this and activate again certain levels*/
    public void CottonToCustomer()
    {
        // Unity's Destroy takes effect at the end of the frame, so the reads of currConeGameObj
        // below in the same call still see the cone.
        Destroy(currConeGameObj);
        Destroy(currPopupHintGameObj);
        if (currFood == "bareeto")
        {
            string bareetoColor = currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name;
            // Only the colour is checked for a bareeto. For cotton candy, colour, mold shape and
            // cone sprite must all equal the hint's picks.
            if (colorName == bareetoColor)
            {               
                Debug.Log("Bareeto Order is matched");
                GameObject.Find("TextMeshPro Text").GetComponent<TextMeshProUGUI>().text = "matched";
            }
            else
            {                
                Debug.Log("Bareeto Not Matched");
                GameObject.Find("TextMeshPro Text").GetComponent<TextMeshProUGUI>().text = "try again";
            }
            Destroy(currBareetoGameObj);
        }
        else if (currFood == "cottoncandy")
        {
            string moldName = currMoldGameObj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name;
            string colorModelname = currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name;
            string coneobjname = currConeGameObj.transform.Find("Cone").GetComponent<SpriteRenderer>().sprite.name;
            Debug.Log(moldName + " " + colorModelname + " " + coneobjname);
            Debug.Log(shapeName + " " + colorName + " " + coneName);
            if (colorName == colorModelname && moldName == shapeName && coneName == coneobjname)
            {               
                Debug.Log("Order is matched");
                GameObject.Find("TextMeshPro Text").GetComponent<TextMeshProUGUI>().text = "matched";
            }
            else
            {                
                Debug.Log("Not Matched");
                GameObject.Find("TextMeshPro Text").GetComponent<TextMeshProUGUI>().text = "try again";
            }
            Destroy(currMoldGameObj);
        }
        else if (currFood == "both")
        {

        }
             // Every delivery leads straight into the next level, whatever the result.
             // ActivateLevel logs an error after the last level.
             ActivateLevel();
        
    }

    /// <summary>
    /// Called when the cone reaches its drag target. For a bareeto, it swaps the cone for the first
    /// bareeto stage and unlocks the sprinkles. For cotton candy, it tilts obj and the cone's
    /// cotton into place and makes obj clickable for OnClickCottonCandy.
    /// </summary>
    public void CottonToMoldCompleted(GameObject obj)
    {
        if(currFood == "bareeto")
        {
            Destroy(currConeGameObj);
            GameObject bareetoObj = Instantiate(bareetoPrefab);
            currBareetoGameObj = bareetoObj;
            // With bareetoClickCount at 1, this call sets stage sprite 1 and raises the count to
            // 2. The null obj is not used before stage 7.
            OnClickTrayMakeBareeto(null);
            GameObject.Find("HandHintSprinkles").GetComponent<HandHint>().ShowClickHint();
            activateClicks(sprinkleParent);
        }
        else if (currFood == "cottoncandy")
        {
            // obj tilts to 60 degrees on x while CottonShape turns to -60. Each shape then moves
            // to its own fixed local offset.
            obj.transform.DOLocalRotate(new Vector3(60, 0, 0), 0.25f);
            currConeGameObj.transform.Find("CottonShape").transform.DOLocalRotate(new Vector3(-60, 0, 0), 0.25f);
            // This local shadows the shapeName field. It holds the chosen mold, not the hint's
            // target shape.
            string shapeName = currMoldGameObj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name;
            if (shapeName == "heart")
            {
                currConeGameObj.transform.Find("CottonShape").transform.DOLocalMove(new Vector3(-0.11f, 1.56f, -0.29f), .25f);
            }
            else if (shapeName == "squarer")
            {
                currConeGameObj.transform.Find("CottonShape").transform.DOLocalMove(new Vector3(-0.11f, 1.39f, -0.29f), .25f);
            }
            else if (shapeName == "star")
            {
                currConeGameObj.transform.Find("CottonShape").transform.DOLocalMove(new Vector3(-0.11f, 1.35f, -0.29f), .25f);
            }
            else if (shapeName == "triangle")
            {
                currConeGameObj.transform.Find("CottonShape").transform.DOLocalMove(new Vector3(-0.07f, 1.74f, -0.637f), .25f);
            }
            // Enabling the collider and ButtonClick here is what lets the three cotton clicks
            // begin.
            obj.GetComponent<BoxCollider2D>().enabled = true;
            obj.GetComponent<ButtonClick>().enabled = true;
            Debug.Log("1");
        }
        else if (currFood == "both")
        {

        }
    }

    /// <summary>
    /// Places one sprinkle sprite and disables that button's collider, so each button counts only
    /// once toward the four.
    /// </summary>
    public void OnClickSprinkles(GameObject obj)
    {
        GameObject.Find("HandHintSprinkles").GetComponent<HandHint>().HideClickHint();
        obj.GetComponent<BoxCollider>().enabled = false;
        Debug.Log(obj.name);
        
        // The digit is the eleventh character of the button's name. For example, a name whose
        // character at index 10 is '2' shows sprinklesSprites[2].
        string sprinkleName = obj.name.Substring(10, 1);
        GameObject sprinkleObj = Instantiate(sprinklePrefab);
        sprinkleObj.GetComponent<SpriteRenderer>().sprite = sprinklesSprites[int.Parse(sprinkleName)];

        sprinkleCount++;
        // On the fourth sprinkle the tray gets its clicks back for the bareeto stages.
        if (sprinkleCount == 4)
        {
            GameObject.Find("TrayParent").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("TrayParent").GetComponent<tk2dButtonBeldato>().enabled = true;
            GameObject.Find("HandHintTray").GetComponent<HandHint>().ShowClickHint();
        }

    }

    public void OnClickCottonCandy(GameObject obj)
    {
        Debug.Log(obj.name);
        // Three clicks on the cotton step its alpha through 0.3, 0.6 and 1 for the shape and 0.7,
        // 0.3 and 0 for the loose cotton. The counter grows after every click, so each click moves
        // on one step.
        if (clickCandyCount == 1)
        {
            currConeGameObj.transform.Find("CottonShape").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0.3f), 0.25f);
            currConeGameObj.transform.Find("Cotton").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0.7f), 0.25f);
        }
        else if (clickCandyCount == 2)
        {          
            currConeGameObj.transform.Find("CottonShape").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0.6f), 0.25f);  //40% faded
            currConeGameObj.transform.Find("Cotton").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0.3f), 0.25f);
        }
        else if (clickCandyCount == 3)
        {
           
            currConeGameObj.transform.Find("CottonShape").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 0.25f);  //0% faded
            currConeGameObj.transform.Find("Cotton").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 0.25f);
            
            // Removing ButtonClick ends the click sequence, so the counter's later increments have
            // no effect.
            Destroy(obj.GetComponent<ButtonClick>());
            currConeGameObj.transform.GetChild(2).GetComponent<SpriteRenderer>().enabled = false;

            #region Change visibile color
           
            // On the last click, the loose "Cotton" renderer becomes the finished-shape candy of
            // the chosen colour at full alpha. As in the mold step, the shape comes from the mold
            // sprite and the colour from the bottle sprite.
            string shapeName = currMoldGameObj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name;
           
            if (shapeName == "heart")
            {
                for (int i = 0; i < heartCottonCandies.Length; i++)
                {
                    if (heartCottonCandies[i].name.Equals(currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name))
                    {
                        currConeGameObj.transform.Find("Cotton").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 0.25f);
                        currConeGameObj.transform.Find("Cotton").GetComponent<SpriteRenderer>().sprite = heartCottonCandies[i];
                    }
                }
            }
            
            else if (shapeName == "squarer")
            {
                for (int i = 0; i < squareCottonCandies.Length; i++)
                {
                    if (squareCottonCandies[i].name.Equals(currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name))
                    {
                        currConeGameObj.transform.Find("Cotton").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 0.25f);
                        currConeGameObj.transform.Find("Cotton").GetComponent<SpriteRenderer>().sprite = squareCottonCandies[i];
                    }
                }
            }
            else if (shapeName == "star")
            {
                for (int i = 0; i < starCottonCandies.Length; i++)
                {
                    if (starCottonCandies[i].name.Equals(currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name))
                    {
                        currConeGameObj.transform.Find("Cotton").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 0.25f);
                        currConeGameObj.transform.Find("Cotton").GetComponent<SpriteRenderer>().sprite = starCottonCandies[i];
                    }
                }
            }
            else if (shapeName == "triangle")
            {
                for (int i = 0; i < triangleCottonCandies.Length; i++)
                {
                    if (triangleCottonCandies[i].name.Equals(currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name))
                    {
                        currConeGameObj.transform.Find("Cotton").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 0.25f);
                        currConeGameObj.transform.Find("Cotton").GetComponent<SpriteRenderer>().sprite = triangleCottonCandies[i];
                    }
                }
            }
            #endregion
            

            // The cone and its cotton shape rotate back to zero before delivery, undoing the tilt
            // from CottonToMoldCompleted.
            currConeGameObj.transform.DOLocalRotate(new Vector3(0,0,0),0.25f);
            currConeGameObj.transform.Find("CottonShape").transform.DOLocalRotate(new Vector3(0, 0, 0), 0.25f);
            DeliverCottonCandy();
        }
        // This runs after every branch, so the first click uses step 1, the second step 2, and so
        // on.
        clickCandyCount++;
    }

    /// <summary>
    /// Advances the bareeto one stage per call by loading Resources sprite
    /// "fu_mob_Resources/Bareetos/&lt;colour&gt;/&lt;stage&gt;". Trace: the null call sets stage 1.
    /// The tray clicks then set stages 2 through 7, and at 7 the tray is disabled and delivery
    /// starts.
    /// </summary>
    public void OnClickTrayMakeBareeto(GameObject obj)
    {
        // At stage 2, which is the first tray click, every object tagged "sprinklePrefab" is
        // removed.
        if(bareetoClickCount == 2)
        {
            GameObject[] sprinkles = GameObject.FindGameObjectsWithTag("sprinklePrefab");
            for (int i = 0; i < sprinkles.Length; i++)
            {
                Destroy(sprinkles[i]);
            }
        }
        GameObject.Find("HandHintTray").GetComponent<HandHint>().HideClickHint();
        string bareetoColor = currColorGameObj.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name;
        Debug.Log(bareetoColor);
        currBareetoGameObj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("fu_mob_Resources/Bareetos/" + bareetoColor + "/" + bareetoClickCount );
        // At 7 the count is not increased, so the final stage matches the "/7" sprite shown in the
        // hint.
        if(bareetoClickCount == 7)
        {
            obj.GetComponent<BoxCollider>().enabled = false;
            
            DeliverCottonCandy();
        }          
        else
            bareetoClickCount++;
    }

    /// <summary>
    /// Points the finished product's DragTray at the customer area with the "CottonToCustomer"
    /// event, then re-arms it. The cone gets no nextTool here because OnClickInitCone already set
    /// it.
    /// </summary>
    private void DeliverCottonCandy()
    {
        if (currFood == "bareeto")
        {
            // oldPos and toopupPos are the same fixed coordinates for both food types.
            currBareetoGameObj.GetComponent<DragTray>().oldPos = new Vector3(1.32f, -1.40f, 0);
            currBareetoGameObj.GetComponent<DragTray>().toopupPos = new Vector3(-0.25f, 1f, 0);
            currBareetoGameObj.GetComponent<DragTray>().nextTool = GameObject.Find("ShopSceneManager").gameObject;
            currBareetoGameObj.GetComponent<DragTray>().nextToolEvent = "CottonToCustomer";
            currBareetoGameObj.GetComponent<DragTray>().bowlPostionParent = GameObject.Find("CustomerArea").gameObject;
            currBareetoGameObj.GetComponent<DragTray>().InitiateObject();
            Debug.Log("DeliverBareeto");
        }
        else if (currFood == "cottoncandy")
        {
            currConeGameObj.GetComponent<DragTray>().oldPos = new Vector3(1.32f, -1.40f, 0);
            currConeGameObj.GetComponent<DragTray>().toopupPos = new Vector3(-0.25f, 1f ,0);
            currConeGameObj.GetComponent<DragTray>().nextToolEvent = "CottonToCustomer";
            currConeGameObj.GetComponent<DragTray>().bowlPostionParent = GameObject.Find("CustomerArea").gameObject;
            currConeGameObj.GetComponent<DragTray>().InitiateObject();
            Debug.Log("DeliverCottonCandy");
        }
        else if (currFood == "both")
        {

        }
    }

    /*Tweaks Availablity Start*/
    void activateCone(GameObject[] cones, int coneIndex)
    {
        // Unlocks the first coneIndex entries at full alpha. Later entries stay dimmed and
        // unclickable.
        for (int i = 0; i < coneIndex; i++)
        {
            cones[i].GetComponent<BoxCollider>().enabled = true;
            cones[i].GetComponent<tk2dButtonBeldato>().enabled = true;
            cones[i].transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
    }
    void activateColor(GameObject[] colors, int colorIndex)
    {
        for (int i = 0; i < colorIndex; i++)
        {
            colors[i].GetComponent<BoxCollider>().enabled = true;
            colors[i].GetComponent<tk2dButtonBeldato>().enabled = true;
            colors[i].transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
    }
    void activateMold(GameObject[] mold, int moldIndex)
    {
        for (int i = 0; i < moldIndex; i++)
        {
            mold[i].GetComponent<BoxCollider>().enabled = true;
            mold[i].GetComponent<tk2dButtonBeldato>().enabled = true;
            mold[i].transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
    }
    /// <summary>
    /// Color32 alpha 50 of 255 is about 0.2, the dimmed look for locked options.
    /// </summary>
    void DeActivateAllThings(GameObject[] obj)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            obj[i].GetComponent<BoxCollider>().enabled = false;
            obj[i].GetComponent<tk2dButtonBeldato>().enabled = false;
            obj[i].transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 50);
        }
    }
    /// <summary>
    /// Unlike DeActivateAllThings, this leaves the sprite colour alone. Options stay visibly bright
    /// while their clicks are off.
    /// </summary>
    void deActivateClicks(GameObject[] gameObjects)
    {
        for (int i = 0; i < gameObjects.Length; i++)
        {
            gameObjects[i].GetComponent<BoxCollider>().enabled = false;
            gameObjects[i].GetComponent<tk2dButtonBeldato>().enabled = false;
        }
    }
    void activateClicks(GameObject[] gameObjects)
    {
        for (int i = 0; i < gameObjects.Length; i++)
        {
            gameObjects[i].GetComponent<BoxCollider>().enabled = true;
            gameObjects[i].GetComponent<tk2dButtonBeldato>().enabled = true;
        }
    }
    /// <summary>
    /// Single-object forms of the helpers above, used for the machine parent.
    /// </summary>
    void deActivateClicks(GameObject gameObjects)  
    {     
        gameObjects.GetComponent<BoxCollider>().enabled = false;
        gameObjects.GetComponent<tk2dButtonBeldato>().enabled = false;    
    }
    void activateClicks(GameObject gameObjects)
    {
        gameObjects.GetComponent<BoxCollider>().enabled = true;
        gameObjects.GetComponent<tk2dButtonBeldato>().enabled = true;
    }
    /*Tweaks Availablity End*/

}
