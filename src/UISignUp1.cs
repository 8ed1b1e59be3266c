/*
 * First sign-up step: collects first name, last name and e-mail into the static form that the
 * second step also reads and completes. Shown either resets the form when the static clean flag is
 * set or refills the fields from it, and Hidden empties the fields without touching the form. A
 * valid Next press first shows a warning popup, and only a second valid press saves the fields
 * into the form and moves to the second step.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UISignUp1 : UIScreen {
  public struct SignUpForm {
    public string fname, lname, email, city, phone, pwd1, pwd2;
    /// <summary>
    /// Returns a new struct each time with every string empty, so assigning it to form resets all
    /// seven fields.
    /// </summary>
    public static SignUpForm init {
      get { return new SignUpForm {
          fname = string.Empty,
          lname = string.Empty,
          email = string.Empty,
          city = string.Empty,
          phone = string.Empty,
          pwd1 = string.Empty,
          pwd2 = string.Empty
        }; }
    }
  }

  /// <summary>
  /// Static and shared with UISignUp2, which writes city, phone and both passwords into the same
  /// value.
  /// </summary>
  public static SignUpForm form;

  private UIGeneral _ui;
  private GameObject _game;
  /// <summary>
  /// Set by other code to ask the next Shown for a fresh form; Shown clears it again.
  /// </summary>
  public static bool clean = false;
  /// <summary>
  /// Stays true after the first warning until a clean reset, so returning to this screen skips the
  /// warning.
  /// </summary>
  private bool _nextPressedOnce;

	void Awake () {
    _ui = UIGeneral.GetInstance();
    _game = GameObject.Find("Game");
  }

  public void ValidateFields() {
    // Trims whitespace so the length checks measure the text without it.
    _getFNameField().text = _getFNameField().text.Trim();
    _getLNameField().text = _getLNameField().text.Trim();
    _getEmailField().text = _getEmailField().text.Trim();
  }

  private void _saveForm() {
    form.fname = _getFNameField().text;
    form.lname = _getLNameField().text;
    form.email = _getEmailField().text;
  }

  private InputField _getFNameField() {
    return transform.FindChild("FName").GetComponent<InputField>();
  }

  private InputField _getLNameField() {
    return transform.FindChild("LName").GetComponent<InputField>();
  }

  private InputField _getEmailField() {
    return transform.FindChild("Email").GetComponent<InputField>();
  }

  private Button _getSubmitButton() {
    return transform.FindChild("Submit").GetComponent<Button>();
  }

  public void NextScreen() {
    AudioController.Play("Click");
    if (_isValidSubmission()) {
      if (!_nextPressedOnce) {
        _ui.ShowPopup(UIScreenEnum.Information);
        UIInfo.SetMessage("Pažnja", false, "Proverite još jednom da li ste dobro uneli e-mail adresu.");
        _nextPressedOnce = true;
      } else {
        _saveForm();
        _ui.ShowScreen(UIScreenEnum.SignUp2);
      }
    }
  }

  private bool _isValidSubmission() {
    bool flag = true;
    // Checks run in order and only the first failure sets the message; each name needs at least 3
    // characters.
    if (_getFNameField().text.Length < 3 || _getLNameField().text.Length < 3) {
      UIInfo.SetMessage("Greška", true, "Ime i prezime su obavezni podaci!");
      flag = false;
    } else if (_getEmailField().text.Length == 0) {
      UIInfo.SetMessage("Greška", true, "E-mail adresa je obavezna!");
      flag = false;
    } else if (_getEmailField().text.Length < 6 || _getEmailField().text.IndexOf("@") < 0 || _getEmailField().text.IndexOf(".") < 0) {
      UIInfo.SetMessage("Greška", true, "Uneta e-mail adresa je neispravna!");
      flag = false;
    }
    // One popup and error sound for whichever check failed.
    if (!flag) {
      _ui.ShowPopup(UIScreenEnum.Information);
      AudioController.Play("Error");
    }
    return flag;
  }

  public void Back() {
    AudioController.Play("Click");
    _ui.ShowScreen(UIScreenEnum.Landing);
  }

  public override void Shown() {
    base.Shown();

    GameLogic.GetInstance().ShowHideHeaderIcons(false, false);
    // The form is only saved by a second Next press, so on a plain return the fields show the last
    // saved values, or empty ones.
    if (clean) {
      clean = false;
      _nextPressedOnce = false;
      form = SignUpForm.init;
    } else {
      _getFNameField().text = form.fname;
      _getLNameField().text = form.lname;
      _getEmailField().text = form.email;
    }
    ValidateFields();
  }

  public override void Hidden() {
    _clearFields();
  }

  private void _clearFields() {
    _getFNameField().text = string.Empty;
    _getLNameField().text = string.Empty;
    _getEmailField().text = string.Empty;
  }
}
