/*
 * Steps through three tutorial pages with Prev and Next, showing one page at a time and updating
 * the nav buttons and page dots. Shown jumps to the first page without a fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorial : UIScreen {

  private const int PAGES = 3;

  private UIGeneral _ui;
  private GameObject _game;
  private int _currentPage;

  void Awake () {
    _ui = UIGeneral.GetInstance();
    _game = GameObject.Find("Game");
  }

  public override void Shown() {
    GameLogic.GetInstance().ShowHideHeaderIcons(false, false);
    // xfade false sets the alpha directly, so the first page appears at once.
    _selectPage(0, false);
  }

  public void Back() {
    AudioController.Play("Click");
    _ui.ShowScreen(UIScreenEnum.Menu);
  }

  public void Next() {
    AudioController.Play("Click");
    _currentPage++;
    // No bounds check here; the nav buttons are disabled at the ends instead.
    _selectPage();
  }

  public void Prev() {
    AudioController.Play("Click");
    _currentPage--;
    _selectPage();
  }

  /// <summary>
  /// A negative index keeps _currentPage, which Next and Prev have already moved.
  /// </summary>
  private void _selectPage(int index = -1, bool xfade = true) {
    if (index >= 0) {
      _currentPage = index;
    }

    for (int i = 0; i < PAGES; i++) {
      _showHidePage(i, i == _currentPage, xfade);
    }

    _updateNav();
  }

  private void _showHidePage(int index, bool flag, bool xfade = true) {
    CanvasGroup cg = transform.FindChild("Page" + (index+1)).GetComponent<CanvasGroup>();
    // Sets the animator's target alpha; interactable and blocksRaycasts below keep hidden pages
    // from taking clicks.
    cg.gameObject.GetComponent<UIAnimator>().target = flag ? 1 : 0;
    if (!xfade) {
      cg.alpha = flag ? 1 : 0;
    }
    cg.interactable = flag;
    cg.blocksRaycasts = flag;
  }

  private void _updateNav() {
    Transform nav = transform.FindChild("Nav");
    Button btnP = nav.FindChild("Prev").GetComponent<Button>();
    Button btnN = nav.FindChild("Next").GetComponent<Button>();
    btnP.interactable = _currentPage > 0;
    btnN.interactable = _currentPage < (PAGES-1);

    Image img;
    Color color;
    for (int i = 0; i < PAGES; i++) {
      // Each dot has off and on images; only the current page's on image is visible.
      img = nav.FindChild("p" + (i+1) +"/off").GetComponent<Image>();
      color = img.color;
      color.a = i == _currentPage ? 0 : 1;
      img.color = color;

      img = nav.FindChild("p" + (i+1) +"/on").GetComponent<Image>();
      color = img.color;
      color.a = i == _currentPage ? 1 : 0;
      img.color = color;
    }
  }
}
