/*
 * Builds a scene from the text file named by the only argument and drives a LedgeClimbController
 * through it, one command per line: box, player, set, contact, collision, update, print. Each
 * command acts at once on the objects built so far, so set, contact, collision, update and print
 * need an earlier player line. contact, collision and update reach the component through the
 * player's SendMessage. The exit code is 2 for a wrong argument count, 1 for an unknown command
 * and 0 otherwise.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for the component: builds the scene that a scene file describes, one
/// command a line, delivers the engine's messages and prints the component's state.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: Example <scene file>");
            return 2;
        }
        GameObject player = null;
        LedgeClimbController climber = null;
        string[] lines = File.ReadAllLines(args[0]);
        // number counts from 1 so the error message gives the file's own line number; the array is
        // read at number - 1.
        for (int number = 1; number <= lines.Length; number++)
        {
            // Splitting on spaces only, with empty entries dropped, lets runs of spaces separate
            // words; a tab does not separate them.
            string[] words = lines[number - 1].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            switch (words[0])
            {
                case "box":
                    GameObject box = new GameObject("Box " + number);
                    // Words 1 to 3 give the box centre and words 4 to 6 its full size, e.g. "box 0
                    // -0.35 1 20 3 1" is 20 wide with its top at -0.35 + 3/2 = 1.15.
                    box.transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                    box.AddComponent<BoxCollider>().size = new Vector3(Number(words[4]), Number(words[5]), Number(words[6]));
                    // An optional eighth word is the layer index; without one the box is on layer
                    // 0.
                    box.layer = words.Length > 7 ? int.Parse(words[7], CultureInfo.InvariantCulture) : 0;
                    break;
                case "player":
                    player = new GameObject("Player");
                    player.transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                    // Only the yaw, in degrees about the vertical axis, is read; pitch and roll
                    // stay 0.
                    player.transform.rotation = Quaternion.Euler(0, Number(words[4]), 0);
                    climber = player.AddComponent<LedgeClimbController>();
                    break;
                case "set":
                    Set(climber, words[1], words[2]);
                    break;
                case "contact":
                    // The component receives an empty hit object, so the message carries no
                    // contact details.
                    player.SendMessage("OnControllerColliderHit", new ControllerColliderHit());
                    break;
                case "collision":
                    player.SendMessage("OnCollisionStay", new Collision());
                    break;
                case "update":
                    player.SendMessage("Update");
                    break;
                case "print":
                    Print(climber);
                    break;
                default:
                    Console.Error.WriteLine($"{args[0]}:{number}: unknown command '{words[0]}'");
                    return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on every machine.
    /// </summary>
    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Sets a field of the component, or of one of its settings groups: "group.field".</summary>
    private static void Set(LedgeClimbController climber, string path, string value)
    {
        object target = climber;
        string[] names = path.Split('.');
        // Every name but the last selects a public field holding a settings group, e.g.
        // "overallScaleOfDetectors.width" first fetches overallScaleOfDetectors.
        for (int i = 0; i < names.Length - 1; i++)
        {
            target = target.GetType().GetField(names[i]).GetValue(target);
        }
        FieldInfo field = target.GetType().GetField(names[^1]);
        // LayerMask needs its own branch because Convert.ChangeType does not produce it; the value
        // is the integer bit mask, so "8" selects layer 3 alone.
        object parsed = field.FieldType == typeof(LayerMask) ? (LayerMask)int.Parse(value, CultureInfo.InvariantCulture) : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture);
        field.SetValue(target, parsed);
    }

    /// <summary>Prints every public field that is not a setting, "name = value", one a line.</summary>
    private static void Print(LedgeClimbController climber)
    {
        foreach (FieldInfo field in typeof(LedgeClimbController).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // A field whose type is nested in LedgeClimbController is a settings group; those
            // groups and the two top-level settings are left out, so only state fields print.
            if (field.FieldType.DeclaringType != typeof(LedgeClimbController) && field.Name != nameof(climber.ledgeAngleLimit) && field.Name != nameof(climber.collisionLayers))
            {
                // With the invariant culture, floats print with a dot on every machine.
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} = {1}", field.Name, field.GetValue(climber)));
            }
        }
    }
}
