/*
 * Shared enums for audio sub-item picking, ball variants and the screen identifiers used to switch
 * UI screens, plus an interface through which a component reports a base-class Type.
 */
using System;
using UnityEngine;

public enum AudioPickSubItemMode {
  Disabled,
  Random,
  RandomNotSameTwice,
  Sequence,
  SequenceWithRandomStart,
  AllSimultaneously,
  TwoSimultaneously
}

public enum AudioSubItemType {
  Clip,
  Item
}

public enum BallType {
       Classic,
       Tricolor,
       Golden
}

/// <summary>
/// Values are passed to ShowScreen and ShowPopup to pick which screen or popup appears.
/// </summary>
public enum UIScreenEnum {
    Background,
    GameSplash,
    Landing,
    LogIn,
    SignUp1,
    SignUp2,
    Menu,
    Activation,
    Multiplayer,
    TopScores,
    Tutorial,
    Header,
    EndGame,
    Quiz,
    Pause,
    Information,
    Confirmation,
    Wait,
    Intro
}

public interface IRegisteredComponent {
  Type GetRegisteredComponentBaseClassType();
}
