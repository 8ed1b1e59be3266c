/*
 * Screen class holding only a constructor that calls the base.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

public class UITopScoresOld : UICommScreen {

  public UITopScoresOld() : base() {}

}
