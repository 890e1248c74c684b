// Stand-in for the automation host: calls the FileHelper method named by the first argument.
using System;
using System.Reflection;
using IBM.RPA.MetaBot.File;

Console.WriteLine(typeof(FileHelper).GetMethod(args[0])
    .Invoke(null, BindingFlags.DoNotWrapExceptions, null, args[1..], null));
