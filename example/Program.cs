using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part for one race level. It loads scene 1 as the player does after the
/// menu's single-player choice, holds the throttle, and prints what the game's scripts show as it
/// changes: the countdown, the timer, the rear wheel's spin, the obstacle's angle, then the prize counting up,
/// the saved money and the unlocked next mission.
/// </summary>
public static class Program
{
    const float RiderSpeed = 6f;

    public static void Main()
    {
        Host.Reset();
        RaceScene.Register();
        // What cannvas.Yukle leaves in the prefs before a mission loads.
        PlayerPrefs.SetFloat("SonOlum", 0);
        PlayerPrefs.SetInt("Check", 0);
        PlayerPrefs.SetInt("Single", 1);
        PlayerPrefs.SetInt("OlmeSayisi", 0);
        Application.LoadLevel(RaceScene.Index);
        Host.Frame();

        Transform bike = GameObject.Find("MotorAna").transform.GetChild(0);
        Rigidbody rearWheel = bike.Find("arkateker").GetComponent<Rigidbody>();
        Text countdown = GameObject.Find("Gerisay").GetComponent<Text>();
        Text timer = GameObject.Find("Zaman").GetComponent<Text>();
        Transform arm = GameObject.Find("A1engel").transform.GetChild(1);
        Transform panel = GameObject.Find("Canvas").transform.Find("FinishPanel");
        Text prize = GameObject.Find("Prize").GetComponent<Text>();

        Console.WriteLine("Scene " + Application.loadedLevel + " loaded; holding the up arrow.");
        Host.Press(KeyCode.UpArrow);
        string shownCountdown = countdown.text, shownSecond = "";
        float shownAngle = 0f, nextSpin = 5f;
        int framesAfterFinish = 0;
        Console.WriteLine("countdown  " + shownCountdown);
        for (int frame = 0; frame < 5000 && framesAfterFinish < 100; frame++)
        {
            Host.Frame();
            if (countdown.gameObject.activeInHierarchy && countdown.text != shownCountdown)
                Console.WriteLine("countdown  " + (shownCountdown = countdown.text));
            if (timer.text.Length >= 5 && timer.text.Substring(0, 5) != shownSecond)
                { shownSecond = timer.text.Substring(0, 5); Console.WriteLine("timer      " + timer.text); }
            if (Time.time >= nextSpin && !panel.gameObject.activeSelf)
            {
                Console.WriteLine("rear wheel " + rearWheel.angularVelocity.z.ToString("0.0") + " rad/s (Motor1's torque)");
                nextSpin += 2f;
            }
            float angle = arm.localEulerAngles.x;
            if (Math.Abs(angle - shownAngle) >= 15f || (angle > 89.9f && shownAngle <= 89.9f))
                Console.WriteLine("obstacle   " + (shownAngle = angle).ToString("0") + " degrees");
            if (panel.gameObject.activeSelf) framesAfterFinish++;
            else if (PlayerPrefs.GetInt("basladi") == 1)
            {
                // The stand-in has no wheel traction or collision response, so the example moves the
                // bike along the track at a rider's speed while Motor1 turns the wheels.
                bike.position += Vector3.right * RiderSpeed * Host.FrameTime * Time.timeScale;
            }
        }
        // finish pays at once and then counts the shown prize up by one a frame.
        Console.WriteLine("finish     " + prize.text + " (counting up)");
        Console.WriteLine("AnaaPara   " + PlayerPrefs.GetInt("AnaaPara"));
        Console.WriteLine("UnlockMissionLevel2 = " + PlayerPrefs.GetInt("UnlockMissionLevel2"));
    }
}
