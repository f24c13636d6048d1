namespace Host
{
    using MultipleArtistInformationPlugin;
    using RenbeZo.Helium.DB.COM;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Prints each notification that the library sends the client.
    /// </summary>
    public class PrintingNotification : IBradevexDBNotificationObject
    {
        public void NotifyClient(int NotifyCode, string StringValue)
        {
            Console.WriteLine("notify " + NotifyCode + ": " + StringValue);
        }
    }

    /// <summary>
    /// Plays the client's part: reads lines "db Method args…" or "plugin Method args…" from
    /// standard input, calls the method and prints what it returns or the exception's message.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            BradevexDBLibrary db = new BradevexDBLibrary();
            db.SetNotificationObject(new PrintingNotification());
            Dictionary<string, object> targets = new Dictionary<string, object>();
            targets["db"] = db;
            targets["plugin"] = new HeliumMusicManagerPlugin();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                List<string> words = Split(line);
                if (words.Count < 2 || !targets.ContainsKey(words[0]))
                {
                    if (words.Count > 0)
                        Console.WriteLine("usage: db|plugin Method args...");
                    continue;
                }
                Console.WriteLine(Call(targets[words[0]], words[1], words.Skip(2).ToList()));
            }
        }

        /// <summary>
        /// Calls the method (or property) of that name and number of arguments, converting each
        /// argument to its parameter's type; enums are given by name.
        /// </summary>
        private static string Call(object target, string name, List<string> args)
        {
            MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => (m.Name == name || m.Name == "get_" + name) && m.GetParameters().Length == args.Count);
            if (method == null)
                return "no method " + name + " with " + args.Count + " arguments";
            try
            {
                ParameterInfo[] parameters = method.GetParameters();
                object[] values = new object[args.Count];
                for (int i = 0; i < args.Count; i++)
                {
                    Type type = parameters[i].ParameterType;
                    values[i] = type.IsEnum ? Enum.Parse(type, args[i], true) : Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
                }
                object result = method.Invoke(target, values);
                if (method.ReturnType == typeof(void))
                    return "done";
                if (result == null || result is string || result.GetType().IsPrimitive || result.GetType().IsEnum)
                    return Convert.ToString(result, CultureInfo.InvariantCulture);
                return string.Join(" ", result.GetType().GetProperties().Select(p => p.Name + "=" + p.GetValue(result, null)));
            }
            catch (TargetInvocationException ex)
            {
                return ex.InnerException.Message;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Splits a line on spaces; "…" keeps spaces in one argument, and "" is an empty one.
        /// </summary>
        private static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder word = null;
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    word = word ?? new StringBuilder();
                }
                else if (c == ' ' && !quoted)
                {
                    if (word != null)
                        words.Add(word.ToString());
                    word = null;
                }
                else
                {
                    word = (word ?? new StringBuilder()).Append(c);
                }
            }
            if (word != null)
                words.Add(word.ToString());
            return words;
        }
    }
}
