// The host's part of the two scenes (MainMenu, build index 0; Level1, build index 1): each builder makes the
// objects that the scene holds, with the project's components on them, named and tagged as the code expects.
// Everything else that a scene would wire is wired by the stand-in's blank placeholders.
using System;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builders for the host's two scenes. Session.Start calls Register after Engine.Reset, and the
    /// engine then runs a scene's builder when that scene loads. Objects are found later by their
    /// names, such as GameObject.Find in Press and Show or the names that Label prints, so each
    /// name given here is also a command argument.
    /// </summary>
    static class Scenes
    {
        /// <summary>
        /// Registers each scene name with the build index the code loads it by.
        /// MannequinPrefabs.Register also points the Resources and bundle asset providers at the
        /// mannequin placeholders. These are registered again on every Start, so a second session
        /// gets fresh providers and an empty prefab cache.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene("MainMenu", 0, BuildMainMenu);
            Engine.RegisterScene("Level1", 1, BuildLevel1);
            MannequinPrefabs.Register();
        }

        // ---- helpers ----

        static GameObject Make(string name, params Type[] components)
        {
            // Components are added in the order given, and the objects are made in the order the
            // builders call this. Persistent depends on that order, because an Awake can read what
            // an earlier object's Awake set up.
            var go = new GameObject(name);
            foreach (var t in components) go.AddComponent(t);
            return go;
        }

        static GameObject UI(string name, params Type[] components)
        {
            var go = new GameObject(name);
            // The RectTransform goes on before the listed components, so every UI object has a
            // rect from the start. Print, Show and PrintPanels tell UI objects from world objects
            // by whether their transform is a RectTransform.
            go.AddComponent<RectTransform>();
            foreach (var t in components) go.AddComponent(t);
            return go;
        }

        /// <summary>A prefab (an asset, not in the scene) whose missing layout is made up on demand.</summary>
        static GameObject Prefab(string name, params Type[] components) =>
            Engine.CreateAsset(() => Placeholders.Lenient(UI(name, components)));

        /// <summary>
        /// Writes a public or private instance field by reflection, for references a scene would
        /// otherwise set in the inspector. GetField returns null for a name the type does not
        /// declare, so a misspelt field ends in a NullReferenceException here rather than being
        /// skipped.
        /// </summary>
        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        /// <summary>
        /// Plain GetComponent, used here only on objects that were just given that component.
        /// </summary>
        static T C<T>(GameObject go) where T : Component => go.GetComponent<T>();

        /// <summary>The objects that stay from scene to scene (DontDestroyOnLoad in their Awake):
        /// AdsMaster before AppData, whose Awake writes to AdsMaster.adsMaster.</summary>
        static void Persistent()
        {
            // Made first, so that AppData's Awake finds AdsMaster.adsMaster already set.
            Make("AdsMaster", typeof(AdsMaster));
            Make("AppData", typeof(AppData), typeof(Purchaser));
            // The DinosaurMannequins object carries, besides DinosaurMannequins itself, one
            // component for each public instance field of DinosaurMannequins whose type is a
            // MonoBehaviour. MannequinPrefabs later reads these fields by slug to run a class's
            // LoadBones.
            var types = new System.Collections.Generic.List<Type> { typeof(DinosaurMannequins) };
            foreach (var f in typeof(DinosaurMannequins).GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (typeof(MonoBehaviour).IsAssignableFrom(f.FieldType)) types.Add(f.FieldType);
            // The objects are all built in MainMenu. Level1 builds none of them and relies on them
            // surviving the scene change.
            Make("DinosaurMannequins", types.ToArray());
        }

        // ---- MainMenu ----

        static void BuildMainMenu()
        {
            Persistent();
            var cam = Make("Main Camera", typeof(Camera));
            // The tag is what makes Camera.main return this camera, which Session.Show uses for
            // screen positions.
            cam.tag = "MainCamera";
            var manager = Make("MainMenuManager", typeof(MainMenuManager));
            Make("MainMenuGUIManager", typeof(MainMenuGUIManager));
            // The canvas fills the screen (stretched by its anchors); the panels slide by its width or height.
            var canvas = (RectTransform)UI("Canvas").transform;
            canvas.anchorMin = Vector2.zero;
            canvas.anchorMax = Vector2.one;
            // The menu manager reads the canvas size through this private field when it slides
            // panels, so the canvas's anchors must already stretch it.
            Set(C<MainMenuManager>(manager), "canvasRect", canvas);
            // Every menu panel has a TransitionLRTB, so PrintPanels reports each one as it slides
            // into or out of view.
            UI("pnl_StartMenu", typeof(MenuStart), typeof(TransitionLRTB));
            var package = UI("pnl_PackageMenu", typeof(MenuPackage), typeof(TransitionLRTB));
            var purchase = UI("pnl_PurchaseMenu", typeof(MenuPurchase), typeof(TransitionLRTB));
            // The purchase menu's own sliding parts (product image, each product's info, Buy) sit in its panel.
            foreach (var f in typeof(MenuPurchase).GetFields())
                if (f.FieldType == typeof(TransitionLRTB) && f.Name != "transitionLRTB")
                {
                    // One child per public TransitionLRTB field of MenuPurchase, apart from the
                    // panel's own transitionLRTB. Each child is named after its field and assigned
                    // to it.
                    var part = UI(f.Name, typeof(TransitionLRTB));
                    // Parenting under the purchase panel means InView counts the panel's offsets
                    // as well, so a part is in view only while the panel is too.
                    part.transform.SetParent(purchase.transform, false);
                    f.SetValue(C<MenuPurchase>(purchase), C<TransitionLRTB>(part));
                }
            UI("pnl_SuccessMenu", typeof(MenuSuccess), typeof(TransitionLRTB));
            var loadSaved = UI("pnl_LoadSavedMenu", typeof(MenuLoadSaved), typeof(TransitionLRTB));
            UI("pnl_InfoMenu", typeof(MenuInfo), typeof(TransitionLRTB));
            UI("pnl_CoinDownloadMenu", typeof(MenuCoinDownload), typeof(TransitionLRTB));
            UI("pnl_MenuRewardedAds", typeof(MenuRewardedAds), typeof(TransitionLRTB));
            UI("pnl_MenuGDPRConsent", typeof(MenuGDPRConsent), typeof(TransitionLRTB));
            UI("pnl_MenuConfirmDelete", typeof(MenuConfirmDelete), typeof(TransitionLRTB));

            // The package button: its click is wired to PackageTemplate.ButtonSelect in the prefab.
            var mannequin = Prefab("prefab_mannequin_select", typeof(PackageTemplate), typeof(Button));
            // The listener is persistent and belongs to the prefab asset, so each button
            // instantiated from it calls ButtonSelect when Session.Press invokes onClick.
            Wiring.AddPersistentListener(C<Button>(mannequin).onClick, C<PackageTemplate>(mannequin), "ButtonSelect");
            Set(C<MenuPackage>(package), "prefab_mannequin_select", mannequin);
            // The sort and load-saved buttons are prefabs too. Their menus instantiate them, and
            // Prefab makes any child layout those menus ask for.
            var sort = Prefab("prefab_SortButton", typeof(Button), typeof(ButtonSelectable), typeof(SortButtons));
            Set(C<MenuPackage>(package), "prefab_SortButton", sort);
            var saved = Prefab("prefab_LoadSavedButton", typeof(Button), typeof(ButtonMainLoadSaved));
            Set(C<MenuLoadSaved>(loadSaved), "prefab_LoadSavedButton", saved);
        }

        // ---- Level1 ----

        static readonly string[] namedButtons =
        {
            "btn_Options", "btn_tutorial_next", "btn_tutorial_close", "btn_Joint", "btn_UnselectedJoint", "btn_SelectedJoint",
            "btn_MultiSelectionJoint", "btn_grid", "btn_ScreenMoveReset", "btn_ScreenMoveOff", "btn_ScreenMoveRotate90",
            "btn_ScreenMovePickImage", "btn_AdjustSelectedAdvancedOptions", "btn_AdjustSelectedFlip",
            "btn_link_model_to_platform_on_off", "btn_Deselect", "btn_UndoForwards", "btn_UndoBackwards", "btn_SaveScreenshot",
            "btn_HideButtons", "btn_DrawEdit", "btn_AdjustableFeatures", "btn_reset_all_adjf", "btn_Animate",
            "btn_AnimationMenu_Cancel", "btn_AnimationMenu_Previous", "btn_AnimationMenu_Next", "btn_AnimationMenu_LoopOnOff",
            "btn_AnimationMenu_PlayPause", "btn_ShowcaseAnimations_Previous", "btn_ShowcaseAnimations_Next",
            "btn_ShowcaseAnimations_LoopOnOff", "btn_light_0", "btn_light_1", "btn_light_2", "btn_light_3", "btn_ModelSelect",
            "btn_platform", "btn_background", "btn_skin_option_1", "btn_skin_option_2", "btn_skin_option_3", "btn_color_change",
            "btn_color_previous", "btn_background_color_revert", "btn_upgrade", "btn_animation_upgrade",
            "btn_BuyNoAds", "btn_WatchRewardedAd",
        };

        /// <summary>
        /// Buttons driven by dragging: they get ButtonSwipe in place of PlaySceneButtonCtrl. The
        /// swipe command sends a pointer-down to one of these and then drags from the screen's
        /// centre.
        /// </summary>
        static readonly string[] swipeButtons =
        {
            "btn_AdjustSelectedUniversal", "btn_AdjustSelectedAlignedAxis", "btn_AdjustSelectedHorizontalAxis",
            "btn_AdjustSelectedVerticalAxis", "btn_AdjustSelectedFree", "btn_AdjustSelectedScale", "btn_AdjustSelectedMoveVertical",
            "btn_AdjustSelectedMoveBoneHorizontal", "btn_AdjustSelectedMoveBoneAligned", "btn_AdjustSelectedMoveBoneVertical",
            "btn_CameraPan", "btn_CameraMoveAround", "btn_CameraZoom", "btn_CameraRoll", "btn_CameraDistance",
            "btn_ScreenMovePosition", "btn_ScreenMoveScale", "btn_ScreenMoveRotate", "btn_ScreenMoveStretch",
            "btn_AnimationMenu_SpeedControl",
        };

        /// <summary>
        /// Level1 makes no persistent objects: AppData, AdsMaster and the mannequins come from
        /// MainMenu. Loading Level1 first would leave them missing.
        /// </summary>
        static void BuildLevel1()
        {
            // The camera carries all five camera scripts, so its GameObject is also the holder of
            // BackgroundControl and PlatformControl when fields are set below.
            var cam = Make("Main Camera", typeof(Camera), typeof(Skybox), typeof(PlatformControl), typeof(BackgroundControl),
                           typeof(CamControl));
            cam.tag = "MainCamera";

            // The full-screen background picture: one object behind both of BackgroundControl's fields for it,
            // stretched over the screen by its anchors.
            var picture = UI("img_fullscreenBackgroundImage", typeof(Image));
            // Anchors 0 to 1 with zero offsets make the picture fill whatever size the screen has,
            // so a resize relays it.
            var pictureRect = (RectTransform)picture.transform;
            pictureRect.anchorMin = Vector2.zero;
            pictureRect.anchorMax = Vector2.one;
            // Both of BackgroundControl's picture fields are meant to resolve to this one object.
            // Only the RectTransform field is set here.
            Set(C<BackgroundControl>(cam), "img_fullscreenBackgroundRectTransform", pictureRect);

            // The ground turns and rises with its origin (PlatformControl moves platform_object_origin and shows
            // platformObj), so the ground sits under the origin; the water is on its own.
            var ground = Make("platformObj", typeof(MeshRenderer));
            // platform_object_origin is made inline and gets the ground as a child, so turning or
            // raising the origin carries the ground with it.
            ground.transform.SetParent(Make("platform_object_origin").transform, false);
            // platformWater has no parent, so moving the origin does not move it.
            Make("platformWater", typeof(MeshRenderer));

            // These managers find each other at run time. Only the fields that are set below are
            // given by reference.
            var loop = Make("GameLoop", typeof(GameLoop));
            var play = Make("Gameplay", typeof(Gameplay));
            var guiManager = Make("GUIManager", typeof(GUIManager)).GetComponent<GUIManager>();
            Make("Tutorial", typeof(Tutorial));
            Make("GridControl", typeof(GridControl));

            // All three platform screenshot scripts sit on one object next to ScreenshotTaker.
            var shot = Make("SaveScreenshot", typeof(ScreenshotTaker), typeof(ScreenshotAndroid), typeof(ScreenshotIOS),
                            typeof(ScreenshotPC));
            // The save-location button is a prefab that ScreenshotTaker instantiates, one per
            // location.
            var location = Prefab("prefabSaveLocationButton", typeof(Button), typeof(SelectLocation), typeof(LayoutElement));
            Set(C<ScreenshotTaker>(shot), "prefabSaveLocationButton", location);

            // Two directional lights and two lamps, each with its own Light.
            var d0 = Make("light_0", typeof(Light), typeof(LightControl));
            // The two directional lights get LightControl and the two lamps get LightPointControl,
            // each with its own Light.
            var d1 = Make("light_1", typeof(Light), typeof(LightControl));
            var p0 = Make("light_2", typeof(Light), typeof(LightPointControl));
            var p1 = Make("light_3", typeof(Light), typeof(LightPointControl));
            // Only the lamps have their Light type set here.
            C<Light>(p0).type = C<Light>(p1).type = LightType.Point;
            // GameLoop and Gameplay each hold their own references to the same four light
            // controllers, so both sets of fields must be wired.
            Set(C<GameLoop>(loop), "light0Control", C<LightControl>(d0));
            Set(C<GameLoop>(loop), "light1Control", C<LightControl>(d1));
            Set(C<GameLoop>(loop), "lightPoint0Control", C<LightPointControl>(p0));
            Set(C<GameLoop>(loop), "lightPoint1Control", C<LightPointControl>(p1));
            Set(C<Gameplay>(play), "directionalLight0", C<LightControl>(d0));
            Set(C<Gameplay>(play), "directionalLight1", C<LightControl>(d1));
            Set(C<Gameplay>(play), "pointLight0", C<LightPointControl>(p0));
            Set(C<Gameplay>(play), "pointLight1", C<LightPointControl>(p1));

            // Each menu script gets its own UI object named after its type, such as
            // "OptionButtons", so show and press can reach it by that name.
            foreach (var t in new[] { typeof(OptionButtons), typeof(InGamePurchaseMenu), typeof(RewardedAdsMenu),
                                      typeof(UseCoinsMenu), typeof(CoinsDepletedMenu), typeof(PurchaseNoAdsMenu),
                                      typeof(ShowcaseSkins), typeof(ShowcaseAnimations), typeof(BtnShowcase), typeof(CreditLinks) })
                UI(t.Name, t);

            // Each named button gets PlaySceneButtonCtrl. Press reaches a button by its name, and
            // click calls PlaySceneButtonCtrl methods on the first instance it finds.
            foreach (var n in namedButtons) UI(n, typeof(Image), typeof(Button), typeof(PlaySceneButtonCtrl));
            // Swipe buttons carry ButtonSwipe, whose pointer-down handler the swipe command calls
            // before it drags.
            foreach (var n in swipeButtons) UI(n, typeof(Image), typeof(Button), typeof(ButtonSwipe));
            // The background choices, including the custom colour button, carry only
            // SelectBackground, with no PlaySceneButtonCtrl.
            foreach (var n in new[] { "btn_background_color_0", "btn_background_color_1", "btn_background_color_2",
                                      "btn_background_skybox_0", "btn_background_skybox_1", "btn_background_skybox_2",
                                      "btn_BackgroundSkyColor", "btn_BackgroundGroundColor", "btn_background_color" })
                UI(n, typeof(Image), typeof(Button), typeof(SelectBackground));
            // The custom colour button (ID 3) carries SelectBackground only: its picker toggle
            // (OpenBackgroundMenuBasedOnTypeAndID) works only when no second click handler reopens it.
            foreach (var n in new[] { "sli_hue_slider", "sli_saturation_slider", "sli_value_slider", "sli_background_hue_slider",
                                      "sli_background_saturation_slider", "sli_background_value_slider" })
                UI(n, typeof(Slider), typeof(ColorSlider));
            // The two FPS sliders use FPSSlider where the colour sliders above use ColorSlider.
            // The slide command sets the value of either kind the same way.
            foreach (var n in new[] { "sli_touching_fps_slider", "sli_notouching_fps_slider" }) UI(n, typeof(Slider), typeof(FPSSlider));
            // Battery-saver and credit buttons each have their own handler script and no
            // PlaySceneButtonCtrl.
            foreach (var n in new[] { "btn_BatterySaver_OK", "btn_BatterySaver_Back" })
                UI(n, typeof(Image), typeof(Button), typeof(BtnBatterySaver));
            foreach (var n in new[] { "btn_CreditButton_CreditUnity", "btn_CreditButton_CreditProducedBy", "btn_CreditButton_Rate",
                                      "btn_CreditButton_Contact" })
                UI(n, typeof(Image), typeof(Button), typeof(ButtonCredit));

            // The prefabs that the code instantiates, with the project components it looks up on them.
            Set(guiManager, "prefabSkinButton", Prefab("prefabSkinButton", typeof(Button), typeof(SelectSkin)));
            // Each GUIManager prefab field gets an asset with a Button and the script that the
            // code looks up on the instantiated copies.
            Set(guiManager, "prefabAnimationButton", Prefab("prefabAnimationButton", typeof(Button), typeof(SelectAnimation)));
            var feature = Prefab("prefabAdjustableFeatureButton", typeof(Button), typeof(BtnAdjFeaturesController));
            Set(guiManager, "prefabAdjustableFeatureButton", feature);
            Set(guiManager, "prefabLoadState", Prefab("prefabLoadState", typeof(Button), typeof(ButtonLoadState)));
            Set(guiManager, "prefabPlatformButton", Prefab("prefabPlatformButton", typeof(Button), typeof(SelectPlatform)));
            Set(guiManager, "prefabBackgroundButton", Prefab("prefabBackgroundButton", typeof(Button), typeof(SelectBackground)));
            // The custom-image button uses SelectBackground, the same script as the background
            // button.
            Set(guiManager, "prefabCustomImageButton", Prefab("prefabCustomImageButton", typeof(Button), typeof(SelectBackground)));
            // The two credit prefabs are built the same way: a lenient UI root with a credit-link
            // button as a child.
            foreach (var n in new[] { "prefabCreditMannequin", "prefabCreditResource" })
            {
                // Called with no component types, this makes a bare lenient UI object with only
                // its RectTransform.
                var credit = Prefab(n);
                // The link is made as an asset of its own before it is parented, so it is not an
                // object of the open scene.
                var link = Engine.CreateAsset(() => Placeholders.Lenient(UI("btn_CreditLink", typeof(Button), typeof(ButtonCredit))));
                // Reading children 0 to 2 lets the lenient placeholder make them up on demand, so
                // the link parented next becomes child index 3.
                for (int i = 0; i < 3; i++) credit.transform.GetChild(i);
                link.transform.SetParent(credit.transform, false);
                // GUIManager's field takes the same name as the prefab.
                Set(guiManager, n, credit);
            }
        }
    }
}
