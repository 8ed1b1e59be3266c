/*
 * Second sign-up step: adds city, phone and two password entries to the static form held by
 * UISignUp1, checks them and sends the whole form through the inherited comm object. Submit locks
 * the screen while the request is pending; the base class calls back through the overridden hooks,
 * success going to the login screen with an activation notice and failure showing the server's
 * message, and the after-response hook unlocks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

public class UISignUp2 : UICommScreen {
  public void ValidateFields() {
    // Only the phone is trimmed; city and passwords keep their whitespace.
    _getPhoneField().text = _getPhoneField().text.Trim();
  }

  private void _saveForm() {
    UISignUp1.form.city = _getCityField().text;
    UISignUp1.form.phone = _getPhoneField().text;
    UISignUp1.form.pwd1 = _getPwd1Field().text;
    UISignUp1.form.pwd2 = _getPwd2Field().text;
  }

  private InputField _getCityField() {
    return transform.FindChild("City").GetComponent<InputField>();
  }

  private InputField _getPhoneField() {
    return transform.FindChild("Phone").GetComponent<InputField>();
  }

  private InputField _getPwd1Field() {
    return transform.FindChild("Password1").GetComponent<InputField>();
  }

  private InputField _getPwd2Field() {
    return transform.FindChild("Password2").GetComponent<InputField>();
  }

  private Button _getSubmitButton() {
    return transform.FindChild("Submit").GetComponent<Button>();
  }

  public void Submit() {
    AudioController.Play("Click");
    // Saving first matters: the password match check reads the form, not the fields.
    _saveForm();
    if (_isValidSubmission()) {
      // pwd2 is not sent; it only serves the match check.
      _comm.SignUp(this, UISignUp1.form.fname, UISignUp1.form.lname, UISignUp1.form.email, UISignUp1.form.pwd1, UISignUp1.form.city, UISignUp1.form.phone);
      _lock(true);
    }
  }

  private bool _isValidSubmission() {
    bool flag = true;
    if (_getCityField().text.Length < 3) {
      UIInfo.SetMessage("Greška", true, "Grad je obavezan podatak!");
      flag = false;
    } else if (_getPhoneField().text.Length < 6) {
      UIInfo.SetMessage("Greška", true, "Telefon je obavezan podatak!");
      flag = false;
    } else if (_getPwd1Field().text.Length < 4) {
      UIInfo.SetMessage("Greška", true, "Morate uneti lozinku ne kraću od 4 karaktera!");
      flag = false;
    } else if (UISignUp1.form.pwd1 != UISignUp1.form.pwd2) {
      UIInfo.SetMessage("Greška", true, "Lozinka nije isto uneta u oba polja! Nakon ispravke pokušajte ponovo.");
      flag = false;
    }
    if (!flag) {
      _ui.ShowPopup(UIScreenEnum.Information);
      AudioController.Play("Error");
    }
    return flag;
  }

  public void Back() {
    AudioController.Play("Click");
    // Saves unvalidated input so that SignUp1, and a later return here, keep what was typed.
    _saveForm();
    _ui.ShowScreen(UIScreenEnum.SignUp1);
  }

  protected override void _awaitResponseImpl() {
    // Handles replies to the SignUp request class only.
    _processResponse(Comm.RequestClass.SignUp);
  }

  public override void Shown() {
    base.Shown();

    _getCityField().text = UISignUp1.form.city;
    _getPhoneField().text = UISignUp1.form.phone;
    _getPwd1Field().text = UISignUp1.form.pwd1;
    _getPwd2Field().text = UISignUp1.form.pwd2;
    ValidateFields();
  }

  public override void Hidden() {
    // Only clears the fields; the form keeps the values, which Shown puts back.
    _clearFields();
  }

  protected override void _successImpl(Comm.RequestClass reqClass, JSONNode response) {
    AudioController.Play("Correct");
    _ui.ShowScreen(UIScreenEnum.LogIn);
    _ui.ShowPopup(UIScreenEnum.Information);
    UIInfo.SetMessage("Registracija", false, "Poslat Vam je aktivacioni e-mail na adresu\n" + UISignUp1.form.email + " Aktivirajte Vaš nalog putem e-maila!");
  }

  protected override void _failureImpl(Comm.RequestClass reqClass, JSONNode response) {
    AudioController.Play("Error");
    _ui.ShowPopup(UIScreenEnum.Information);
    // Uses the server's message field as the error text.
    UIInfo.SetMessage("Registracija", true, response["message"].Value);
  }

  protected override void _afterResponseImpl(Comm.RequestClass reqClass) {
    _lock(false);
  }

  private void _clearFields() {
    _getCityField().text = string.Empty;
    _getPhoneField().text = string.Empty;
    _getPwd1Field().text = string.Empty;
    _getPwd2Field().text = string.Empty;
  }
}
