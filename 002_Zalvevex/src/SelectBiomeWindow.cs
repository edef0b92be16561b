/*
 * Lets the player browse the injected biomes in a swipe carousel and pick the starting biome.
 * Opening the window centers the carousel on the current starting biome and fills the texts at
 * once. Swiping sets the preview biome and restarts a tween that hides the texts, refreshes them
 * through UpdateCallback at its midpoint and brings them back. Confirm sends a change request only
 * for a different biome. A newly unlocked biome lights an indicator the first time it is shown
 * while _windowOpened is set.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Zalvevex.Board;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.UI.Carousel;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
  public class SelectBiomeWindow : MonoBehaviour, IUnlockedBiomeListener, INewUnlockedBiomeListener
  {
    [Inject] private Contexts _contexts;
    [Inject] private List<Biome> _biomes;
    [Inject] private BiomeService _biomeService;
    [Inject] protected LocalizationService _localization;
    private const string LEVEL_REQUIRED = "biome_level_required";
    private const string VISIT_REQUIRED = "biome_bonfire_required";
    [Inject(Id = "unaffordable")]
    private readonly Material _grayscale;

    private Biome _previewBiome;
    public HorizontalSwiper swiper;
    public Button backButton;
    public Button confirmButton;
    
    public TextMeshProUGUI _biomeName;
    public TextMeshProUGUI _requirementLabel;
    public GameObject newUnlockedBiomeIndicator;
    
    private Image _buttonImage;
    private Biome _newUnlockedBiome;
    private Sequence _tween;
    /// <summary>
    /// Controls whether CheckIfNewUnlocked runs: it is set when the window opens or the user
    /// swipes, and cleared by an unlock refresh.
    /// </summary>
    private bool _windowOpened;

    [Inject]
    private void Inject(Contexts contexts)
    {
      // Registered at injection, while the unlocked-biome listener is added only in Start.
      contexts.meta.CreateEntity().AddNewUnlockedBiomeListener(this);
    }
    
    void Start()
    {
      _buttonImage = confirmButton.GetComponent<Image>();
      SetupButtons();
      
      swiper.PopulateContainer(_biomes.Cast<ScriptableObject>().ToList());
      swiper.GameObjectSelected.Add(ElementSelected);
      GetComponent<Window>().Opened.Add(Opened);
      _contexts.meta.CreateEntity().AddUnlockedBiomeListener(this);
      SetupSequence();
    }

    private void Opened()
    {
      var objects = swiper.GetAllObjects();
      _windowOpened = true;
      foreach (var elementObject in objects)
      {
        var biome = elementObject.GetComponent<CarouselElement>().DataCache as Biome;

        // If no element holds the starting biome, the loop ends and the preview stays unchanged.
        if (Contexts.sharedInstance.meta.startingBiome.value != biome) continue;
        
        swiper.CenterSwiperOnObject(elementObject, instant: true);
        _previewBiome = biome;
        // Called directly rather than through the tween, so the texts are correct as soon as the
        // window shows.
        UpdateCallback();
        return;
      }
    }
    
    void SetupButtons()
    {
      confirmButton.onClick.AddListener(ConfirmSelectedBiome);
    }

    void ConfirmSelectedBiome()
    {
      // Confirming the current starting biome, or confirming before any starting biome exists,
      // sends no request.
      if (Contexts.sharedInstance.meta.hasStartingBiome &&
          Contexts.sharedInstance.meta.startingBiome.value != _previewBiome)
      {
        var request = Contexts.sharedInstance.requests.CreateEntity();
        request.AddChangeStartingBiomeRequest(_previewBiome);
      }
    }

    void ElementSelected(GameObject selectedObject)
    {
      var element = selectedObject.GetComponent<CarouselElement>();
      _previewBiome = element.DataCache as Biome;
      Refresh();
    }

    void Refresh(bool windowOpened = true)
    {
      _windowOpened = windowOpened;
      // The tween runs UpdateCallback at 0.35 s, so the texts change only while they are hidden.
      _tween.Restart();
    }

    void UpdateCallback()
    {
      var biome = _previewBiome;
      var interactable = _biomeService.IsUnlocked(biome);
      bool isStartingBiome = _biomeService.IsStartingBiome(biome);
      
      confirmButton.interactable = interactable;
      // The confirm button's image is hidden while the preview already is the starting biome.
      _buttonImage.gameObject.SetActive(!isStartingBiome);
      _buttonImage.material = interactable ? null : _grayscale;
      
      _biomeName.SetText(_localization.GetLocalizedText(biome.biomeName));
      
      if (interactable)
      {
        _requirementLabel.enabled = false;
      }
      else
      {
        // Both branches format the biome's playerLevel. Below that level the level-required text
        // is shown; at or above it the bonfire-visit text is shown.
        if (_contexts.meta.metaLevel.value < biome.playerLevel)
        {
          var requirementText = _localization.GetLocalizedText(LEVEL_REQUIRED);
          _requirementLabel.SetText(string.Format(requirementText, biome.playerLevel));
        }
        else
        {
          var requirementText = _localization.GetLocalizedText(VISIT_REQUIRED);
          _requirementLabel.SetText(string.Format(requirementText, biome.playerLevel));
        }
        
        _requirementLabel.enabled = true;
      }

      if (_windowOpened)
      {
        CheckIfNewUnlocked(biome);
      }
    }

    void SetupSequence()
    {
      var offset = 500;
      var animationTime = 0.35f;
      
      // From 0 to 0.35 s the name and requirement slide to y 500 with InBack and fade out. At 0.35
      // s the texts update. From 0.35 to 0.7 s they return to y 275 and 232 with OutBack and fade
      // in. The independent update keeps the tween running when Time.timeScale is 0.
      _tween = DOTween.Sequence()
        .Insert(0, _biomeName.rectTransform.DOAnchorPosY(offset, animationTime).SetEase(Ease.InBack))
        .Insert(0, _requirementLabel.rectTransform.DOAnchorPosY(offset, animationTime).SetEase(Ease.InBack))
        .Insert(0, _biomeName.DOFade(0f, animationTime))
        .Insert(0, _requirementLabel.DOFade(0f, animationTime))
        .InsertCallback(animationTime, () => { UpdateCallback(); })
        .Insert(animationTime, _biomeName.rectTransform.DOAnchorPosY(275, animationTime).SetEase(Ease.OutBack))
        .Insert(animationTime, _requirementLabel.rectTransform
          .DOAnchorPosY(232, animationTime).SetEase(Ease.OutBack))
        .Insert(animationTime, _biomeName.DOFade(1f, animationTime))
        .Insert(animationTime, _requirementLabel.DOFade(1f, animationTime))
        .SetUpdate(isIndependentUpdate: true);
      _tween.Pause();
      _tween.SetAutoKill(false);
    }

    public void OnBiomeUnlocked(Biome biome)
    {
      _previewBiome = biome;
      // Passing false clears _windowOpened, so this refresh leaves the new-unlock indicator as it
      // was.
      Refresh(windowOpened: false);
    }
    
    private void CheckIfNewUnlocked(Biome biome)
    {
      // The indicator lights once for the stored biome and then the stored biome is cleared; any
      // other biome hides the indicator.
      if (_newUnlockedBiome != null && biome == _newUnlockedBiome)
      {
        newUnlockedBiomeIndicator.SetActive(true);
        _newUnlockedBiome = null;
      }
      else
      {
        newUnlockedBiomeIndicator.SetActive(false);
      }
    }

    public void OnNewBiomeUnlocked(Biome biome)
    {
      _newUnlockedBiome = biome;
    }
  }
}
