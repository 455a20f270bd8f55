/*
 * Defines how target descriptions round-trip through XML and how command-line execution results
 * are sent to an output. TargetInfo writes its type as an integer under a fixed root tag, and
 * FromXmlData reads that integer back to pick the matching subclass parser. ExecutionOutput.Parse
 * first reads an IO type from the command line, then either a special selector or an IO kind
 * followed by that kind's own arguments. The public Write methods then send each value to the
 * binary or text variant of the chosen subclass. RegistryExecutionOutput takes a key and a value
 * name, but each of its write variants throws NotSupportedException.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.IO;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.Model;
using Cyleno.Backup.Interaction.Management;
using Cyleno.EndPoint.Common;

namespace Cyleno.EndPoint.Configurator
{
   public abstract class TargetInfo
   {
      public const string RootTag = "TargetInfo";
      private const string TypeTag = "Type";

      public readonly TargetInfoType Type;

      protected TargetInfo(TargetInfoType type)
      {
         Type = type;
      }

      /// <summary>
      /// Subclasses can extend the returned node; FromXmlData depends on the Type value written
      /// here to choose the parser.
      /// </summary>
      public virtual CInputXmlData ToXmlData()
      {
         var root = new CInputXmlData(RootTag);
         root.SetInt32(TypeTag, (int)Type);

         return root;
      }

      public static TargetInfo FromXmlData(COutputXmlData data)
      {
         var type = (TargetInfoType)data.GetInt32(TypeTag);
         // An integer that matches none of Local, Share or Foreign falls out of the switch and
         // ends in NotSupportedException.
         switch (type)
         {
            case TargetInfoType.Local:
               return LocalTargetInfo.FromXmlData(data);

            case TargetInfoType.Share:
               return ShareTargetInfo.FromXmlData(data);

            case TargetInfoType.Foreign:
               return ForeignTargetInfo.FromXmlData(data);
         }

         throw new NotSupportedException(string.Format("Unsupported target info type '{0}'", type));
      }
   }

   /// <summary>
   /// Base for result destinations. Callers use WriteInt32, WriteText and WriteData, which choose
   /// the binary or text form from IOType.
   /// </summary>
   internal abstract class ExecutionOutput
   {
      public readonly ExecutionIOKind Kind;
      /// <summary>
      /// Only Binary and Text are handled by the write methods; any other value makes them throw
      /// NotSupportedFeature.
      /// </summary>
      public ExecutionIOType IOType;

      protected ExecutionOutput(ExecutionIOKind kind)
      {
         Kind = kind;
      }

      protected abstract void WriteBinaryInt32(int value);
      protected abstract void WriteTextInt32(int value);

      protected abstract void WriteBinaryString(string value);
      protected abstract void WriteAllText(string value);

      protected abstract void WriteDataAsBinary(byte[] data);
      protected abstract void WriteDataAsText(byte[] data);

      public static ExecutionOutput Parse(ExecutionCommandLine commandLine)
      {
         var type = commandLine.GetNextEnum<ExecutionIOType>(ExecutionError.InvalidExecutionIOType);
         // Special outputs read a selector in place of a kind and take their destination from
         // SpecialPaths.
         if (type == ExecutionIOType.Special)
         {
            return ParseSpecialOutput(commandLine);
         }

         var kind = commandLine.GetNextEnum<ExecutionIOKind>(ExecutionError.InvalidExecutionIOType);
         ExecutionOutput output;
         switch (kind)
         {
            case ExecutionIOKind.Argument:
               output = ArgumentExecutionOutput.Parse(commandLine);
               break;

            case ExecutionIOKind.Standart:
               output = StandartExecutionOutput.Parse(commandLine);
               break;

            case ExecutionIOKind.Registry:
               output = RegistryExecutionOutput.Parse(commandLine);
               break;

            case ExecutionIOKind.File:
               output = FileExecutionOutput.Parse(commandLine);
               break;

            default:
               throw ExecutionError.InvalidExecutionIOType(kind);
         }
         // Set after construction, because subclass constructors take only their kind-specific
         // arguments.
         output.IOType = type;
         return output;
      }

      private static FileExecutionOutput ParseSpecialOutput(ExecutionCommandLine commandLine)
      {
         var special = commandLine.GetNextEnum<ExecutionIOSpecial>(ExecutionError.InvalidExecutionIOSpecial);
         // LastRemoteConfig is the only selector handled; any other value ends in
         // InvalidExecutionIOSpecial.
         switch (special)
         {
            case ExecutionIOSpecial.LastRemoteConfig:
               return SpecialPaths.ProvideLastRemoteConfigOutput();

         }
         throw ExecutionError.InvalidExecutionIOSpecial(special);
      }

      public void WriteInt32(int value)
      {
         switch (IOType)
         {
            case ExecutionIOType.Binary:
               WriteBinaryInt32(value);
               break;

            case ExecutionIOType.Text:
               WriteTextInt32(value);
               break;

            default:
               throw ExecutionError.NotSupportedFeature(IOType.ToString());
         }
      }

      public void WriteText(string value)
      {
         switch (IOType)
         {
            case ExecutionIOType.Binary:
               WriteBinaryString(value);
               break;

            case ExecutionIOType.Text:
               WriteAllText(value);
               break;

            default:
               throw ExecutionError.NotSupportedFeature(IOType.ToString());
         }
      }

      public void WriteData(byte[] data)
      {
         switch(IOType)
         {
            case ExecutionIOType.Binary:
               WriteDataAsBinary(data);
               break;

            case ExecutionIOType.Text:
               WriteDataAsText(data);
               break;

            default:
               throw ExecutionError.NotSupportedFeature(IOType.ToString());
         }
      }
   }

   /// <summary>
   /// Output aimed at a registry key and value name that are parsed and checked at construction.
   /// </summary>
   internal sealed class RegistryExecutionOutput : ExecutionOutput
   {
      public readonly string RegistryKey;
      public readonly string ValueName;

      private RegistryExecutionOutput(string registryKey, string valueName) :
         base(ExecutionIOKind.Registry)
      {
         RegistryKey = registryKey.CheckArgumentNullOrEmptyException("registryKey");
         ValueName = valueName.CheckArgumentNullOrEmptyException("valueName");
      }

      public static RegistryExecutionOutput Parse(ExecutionCommandLine commandLine)
      {
         // Consumes two arguments in order: the key path first, then the value name.
         var registryKey = commandLine.GetNextArgument();
         var valueName = commandLine.GetNextArgument();

         return new RegistryExecutionOutput(registryKey, valueName);
      }

      protected override void WriteBinaryInt32(int value)
      {
         throw new NotSupportedException();
      }

      protected override void WriteTextInt32(int value)
      {
         throw new NotSupportedException();
      }

      protected override void WriteBinaryString(string value)
      {
         throw new NotSupportedException();
      }

      protected override void WriteAllText(string value)
      {
         throw new NotSupportedException();
      }

      protected override void WriteDataAsBinary(byte[] data)
      {
         throw new NotSupportedException();
      }

      protected override void WriteDataAsText(byte[] data)
      {
         throw new NotSupportedException();
      }
   }
}
