/*
 * Builds the game-mode carousel: one button per mode name, each broadcasting under the "GameMode"
 * key that BKLogic listens for. Key navigation and focus are added to the carousel as well.
 */
using UnityEngine;

class MainMenuPanel : BKPanel
{
    void Awake()
    {
        // Kept inactive until every button and component is set up, then activated at the end.
        GameObject carouselGo = AddChild("GameModeCarousel", false);
        CarouselBase carousel = carouselGo.AddComponent<CarouselBase>();
        // Array order is the carousel's button order.
        string[] modes = { "Solo", "Accelero", "Motion", "Multi" };
        carousel.buttons = new CarouselButton[modes.Length];
        for (int i = 0; i < modes.Length; ++i)
        {
            GameObject go = new GameObject(modes[i]);
            go.transform.parent = carouselGo.transform;
            GameModeSelectionButton button = go.AddComponent<GameModeSelectionButton>();
            button.eventKey = "GameMode";
            button.label = new GameObject("Label").AddComponent<UILabel>();
            button.label.transform.parent = go.transform;
            button.label.text = modes[i];
            carousel.buttons[i] = button;
        }
        carouselGo.AddComponent<CarouselKeyNavigation>().carousel = carousel;
        carouselGo.AddComponent<NavigationFocus>().selectOnEnable = true;
        carouselGo.SetActive(true);
    }
}
