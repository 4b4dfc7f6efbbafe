/*
 * Builds the Entry and Storytime scenes in code. Register clears the tap table and gives Engine a
 * builder for each scene, and ExampleHost calls it before loading the entry scene. Each builder
 * adds components and fills their private serialized fields through Engine.SetField, as a scene
 * file would. While Storytime is built, AddPage records a tap event for each page's toy item.
 * Click looks these events up by object name, so a tap on an item plays its toy audio, triggers
 * its character and plays the tap sound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes in code from the project's scripts, their serialized fields set as a scene
/// file sets them, and holds what a tap on each tappable object does.
/// </summary>
public static class ExampleScenes
{
    public const string EntryScene = "Entry";
    public const string StorytimeScene = "Storytime";

    private const int PageCount = 3;
    /// <summary>
    /// Only page 2 waits this many seconds before its dialog; the other pages get a zero delay.
    /// </summary>
    private const float Page2DialogDelay = 0.5f;

    /// <summary>
    /// Keyed by toy item name, for example ToyItem2.
    /// </summary>
    private static readonly Dictionary<string, UnityEvent> ms_taps = new Dictionary<string, UnityEvent>();

    /// <summary>
    /// Registers the scenes in the build's order, Entry first.
    /// </summary>
    public static void Register()
    {
        // Start resets the engine and calls Register again, so clearing here drops tap events that
        // are bound to components from the earlier run.
        ms_taps.Clear();
        Engine.RegisterScene(EntryScene, BuildEntry);
        Engine.RegisterScene(StorytimeScene, BuildStorytime);
    }

    /// <summary>
    /// Presses an active button, or taps an active object whose collider is on; false when there
    /// is nothing to press.
    /// </summary>
    public static bool Click(string objectName)
    {
        GameObject obj = GameObject.Find(objectName);
        if (obj == null)
        {
            return false;
        }

        // A Button is pressed whether or not it has a collider; only other objects need an enabled
        // BoxCollider2D and a tap event.
        Button button = obj.GetComponent<Button>();
        if (button != null)
        {
            button.onClick.Invoke();
            return true;
        }

        BoxCollider2D collider = obj.GetComponent<BoxCollider2D>();
        UnityEvent tap;
        // A turned-off collider or a name with no tap event returns false, which ExampleHost
        // reports as nothing to press.
        if (collider == null || !collider.enabled || !ms_taps.TryGetValue(objectName, out tap))
        {
            return false;
        }
        tap.Invoke();
        return true;
    }

    private static void BuildEntry()
    {
        // AndroidHost answers through UnitySendMessage to the object named Bridge, so this name
        // must stay as it is.
        new GameObject("Bridge").AddComponent<NativeBridge>();

        var localization = new GameObject("LocalizationManager");
        localization.AddComponent<LocalizationManager>();
        AddStrings(localization, "CommonStrings");

        // These managers and the loader call DontDestroyOnLoad in Awake, so they stay alive when
        // Storytime replaces the entry scene.
        new GameObject("ToyConnectionManager").AddComponent<ToyConnectionManager>();
        new GameObject("ToyPawManager").AddComponent<ToyPawManager>();
        new GameObject("EntrySceneLoader").AddComponent<EntrySceneLoader>();
        new GameObject("UnityDismisser").AddComponent<UnityDismisser>();
        new GameObject("BridgeTester").AddComponent<BridgeTester>();
    }

    private static void BuildStorytime()
    {
        var camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<StorytimeCamera>();

        var audio = new GameObject("AudioManager");
        var audioManager = audio.AddComponent<AudioManager>();
        Engine.SetField(audioManager, "m_dialogSource", Child(audio, "DialogSource").AddComponent<AudioSource>());
        Engine.SetField(audioManager, "m_musicSource", Child(audio, "MusicSource").AddComponent<AudioSource>());
        var sfxSources = new List<AudioSource>();
        for (int index = 0; index < 3; index++)
        {
            sfxSources.Add(Child(audio, "SfxSource" + index).AddComponent<AudioSource>());
        }
        Engine.SetField(audioManager, "m_sfxSources", sfxSources);

        Engine.SetField(new GameObject("Music").AddComponent<MusicPlayer>(), "m_clip", Resources.Load<AudioClip>("Audio/Music"));
        AddStrings(new GameObject("StoryStrings"), "StoryStrings");

        var initializer = new GameObject("StorytimeInitializer").AddComponent<StorytimeInitializer>();
        // The files for slots 1 and 2, in that order.
        Engine.SetField(initializer, "m_wavBytesFiles", new[] { LoadToyWav(1), LoadToyWav(2) });

        var dialogManager = new GameObject("DialogManager").AddComponent<DialogManager>();
        // ToyDialogUtil shows its busy and connection-lost dialogs in this one. When it is already
        // showing, they get null.
        Engine.SetField(dialogManager, "m_blockingDialog", AddDialog("BlockingDialog"));
        Engine.SetField(dialogManager, "m_nonBlockingDialog", AddDialog("NoticeDialog"));
        new GameObject("ToyAlerts").AddComponent<ToyAlerts>();
        new GameObject("PauseManager").AddComponent<PauseManager>();

        AudioClip tapClip = Resources.Load<AudioClip>("Audio/Tap");
        var story = new GameObject("Story");
        var pages = new List<StoryPage>();
        // Pages are numbered from 1, so AddPage indexes its slot table with number minus 1, and
        // Story receives pages 1 to 3 in order.
        for (int number = 1; number <= PageCount; number++)
        {
            pages.Add(AddPage(story, number, tapClip));
        }
        Engine.SetField(story.AddComponent<Story>(), "m_pages", pages);

        var title = new GameObject("TitleSprite");
        title.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Title" };
        // Each element is a map with language and sprite keys, built by LocalizedSprite.
        Engine.SetField(title.AddComponent<SpriteLocalizer>(), "m_localizedSprites", new[] {
            LocalizedSprite(SystemLanguage.English, "Title_English"),
            LocalizedSprite(SystemLanguage.French, "Title_French") });

        var background = new GameObject("Background");
        background.AddComponent<Renderer>();
        background.AddComponent<FlowUV>().SpeedX = 0.1f;

        var navigation = new GameObject("Navigation");
        var buttonNavigator = navigation.AddComponent<ButtonStoryNavigator>();
        Engine.SetField(buttonNavigator, "m_nextPageButton", new GameObject("Next").AddComponent<Button>());
        Engine.SetField(buttonNavigator, "m_previousPageButton", new GameObject("Previous").AddComponent<Button>());
        Engine.SetField(navigation.AddComponent<PawStoryNavigator>(), "m_buttonNavigator", buttonNavigator);

        var home = new GameObject("Home");
        // The Home button and its NativeFunctions share one object, so a press calls GoBackToApp
        // directly.
        home.AddComponent<Button>().onClick.AddListener(home.AddComponent<NativeFunctions>().GoBackToApp);
    }

    /// <summary>
    /// A page, saved inactive, with its dialog, title, character and toy item.
    /// </summary>
    private static StoryPage AddPage(GameObject story, int number, AudioClip tapClip)
    {
        var page = Child(story, "Page" + number);
        page.SetActive(false);
        var storyPage = page.AddComponent<StoryPage>();
        var dialogPlayer = page.AddComponent<DialogPlayer>();
        Engine.SetField(dialogPlayer, "m_localizedAudioClipPath", "Audio/Page" + number);
        Engine.SetField(dialogPlayer, "m_delay", number == 2 ? Page2DialogDelay : 0f);
        AddLocalizedText(page, "Title" + number, "Story_Page" + number + "Title");

        var character = Child(page, "Character" + number);
        // The trigger names this character's scripts may set, all declared with the Trigger type.
        character.AddComponent<Animator>().parameters = Array.ConvertAll(
            new[] { "Story_Page_0", "Story_Page_1", "Story_Page_2", "Tap", "DialogEnd", "Dance", "Wave" },
            name => new AnimatorControllerParameter { name = name, type = AnimatorControllerParameterType.Trigger });
        var animationTrigger = character.AddComponent<PageAnimationTrigger>();

        var item = Child(page, "ToyItem" + number);
        var tappable = item.AddComponent<StoryTappable>();
        item.AddComponent<ParticleSystem>();
        tappable.GlowController = Child(item, "Glow" + number).AddComponent<Animator>();
        var toyAudioPlayer = item.AddComponent<ToyAudioPlayer>();
        // Slots 1 and 2 are filled as the scene initializes, slot 3 by page 2's uploader.
        var slots = new[] { ToyAudioSlot.Slot1, ToyAudioSlot.Slot3, ToyAudioSlot.Slot2 };
        // Traced through the table: page 1 plays Slot1, page 2 plays Slot3, which its uploader
        // writes, and page 3 plays Slot2.
        Engine.SetField(toyAudioPlayer, "m_slot", slots[number - 1]);

        // The item stops being tappable when the page starts and becomes tappable again when it
        // completes. On completion, the character is also told that the dialog ended.
        storyPage.onStarted.AddListener(() => tappable.SetTappable(false));
        storyPage.onCompleted.AddListener(() => tappable.SetTappable(true));
        storyPage.onCompleted.AddListener(animationTrigger.OnDialogCompletes);

        var tap = new UnityEvent();
        tap.AddListener(toyAudioPlayer.Play);
        tap.AddListener(animationTrigger.OnTap);
        // AudioManager.instance is looked up when the tap happens, not when the scene is built.
        tap.AddListener(() => AudioManager.instance.PlaySfx(tapClip));
        // Click receives this same name, for example ToyItem1.
        ms_taps[item.name] = tap;

        if (number == 2)
        {
            // This is a child of page 2, so it is active in the hierarchy only while page 2 is
            // active.
            var uploader = Child(page, "ToyUploader").AddComponent<ToyAudioUploader>();
            Engine.SetField(uploader, "m_wavBytesFile", LoadToyWav(3));
            Engine.SetField(uploader, "m_slot", ToyAudioSlot.Slot3);
        }
        if (number == 3)
        {
            var randomAnimation = character.AddComponent<RandomAnimationPlayer>();
            tap.AddListener(randomAnimation.Play);
            // On page 3 a tap also plays a random animation. The item becomes tappable again once
            // that animation finishes.
            randomAnimation.onAnimationCompleted.AddListener(() => tappable.SetTappable(true));
        }
        return storyPage;
    }

    private static Dialog AddDialog(string name)
    {
        var view = new GameObject(name);
        // Starting hidden makes isShowing false, so DialogManager can hand this dialog out.
        view.SetActive(false);
        var dialog = view.AddComponent<Dialog>();
        // The keys are empty until a caller sets them with SetLocalizedText before Show.
        Engine.SetField(dialog, "m_titleLocalizer", AddLocalizedText(view, name + "Title", string.Empty));
        Engine.SetField(dialog, "m_messageLocalizer", AddLocalizedText(view, name + "Message", string.Empty));
        Engine.SetField(dialog, "m_button", Child(view, name + "Button").AddComponent<Button>());
        return dialog;
    }

    private static TextLocalizer AddLocalizedText(GameObject parent, string name, string textKey)
    {
        var textObject = Child(parent, name);
        var localizer = textObject.AddComponent<TextLocalizer>();
        // The Text sits on the same object as its localizer.
        Engine.SetField(localizer, "m_text", textObject.AddComponent<Text>());
        Engine.SetField(localizer, "m_textKey", textKey);
        return localizer;
    }

    private static void AddStrings(GameObject obj, string resourcePath)
    {
        Engine.SetField(obj.AddComponent<LocalizedStringsLoader>(), "m_resourcePath", resourcePath);
    }

    private static Dictionary<string, object> LocalizedSprite(SystemLanguage language, string spriteName)
    {
        return new Dictionary<string, object> {
            { "language", language },
            { "sprite", new Sprite { name = spriteName } } };
    }

    private static TextAsset LoadToyWav(int number)
    {
        // For example, number 3 loads Toy/Slot3.wav as a TextAsset.
        return Resources.Load<TextAsset>("Toy/Slot" + number + ".wav");
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        // Parenting means that activating a page also activates its title, character and item.
        child.transform.SetParent(parent.transform);
        return child;
    }
}
