/*
 * Runs each Obravel.Extentions helper once and prints the results to the console: shuffling,
 * random picks, enum parsing and descriptions, rounding, and the debug dump of a parameter
 * dictionary. The local Color enum gives the enum helpers one member with a description and one
 * without.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Obravel.Extentions;

namespace Example
{
    /// <summary>
    /// Пример вызова расширений Obravel.Extentions
    /// </summary>
    public static class Program
    {
        private enum Color
        {
            [Description("Красный")]
            Red,
            Green
        }

        public static void Main()
        {
            int[] numbers = { 1, 2, 3, 4, 5 };
            // The array is printed after the call without being reassigned, so the reordering
            // happens in place.
            numbers.Shuffle();
            Console.WriteLine("Shuffle: " + string.Join(", ", numbers));

            var names = new List<string> { "a", "b", "c", "d" };
            Console.WriteLine("RandomElement: " + names.RandomElement());
            Console.WriteLine("RandomElement(2): " + string.Join(", ", names.RandomElement(2)));

            Console.WriteLine("ParseToEnum(\"Green\"): " + "Green".ParseToEnum<Color>());
            Color color;
            // Blue is not a member of this Color, so the tests' rules have this return false.
            Console.WriteLine("TryParseToEnum(\"Blue\"): " + "Blue".TryParseToEnum(out color));
            Console.WriteLine("GetDescription(Red): " + Color.Red.GetDescription());

            // The tests expect positive values below one, such as 0.2, to give 1.
            Console.WriteLine("Round(0.2): " + 0.2.Round());

            // This is a static setting, so every later ToDebugString call shows code 1 as Name and
            // every other code as Tags.
            StringExt.ParameterCodeToString = code => code == 1 ? "Name" : "Tags";
            var parameters = new Dictionary<byte, object> { { 1, "box" }, { 2, new List<int> { 7, 8 } } };
            Console.WriteLine(parameters.ToDebugString());
        }
    }
}
