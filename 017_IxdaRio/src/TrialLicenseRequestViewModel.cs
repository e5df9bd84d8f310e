/*
 * Backs a trial license request form. Setters store the entered name, e-mail and company, throw
 * PropertyValidationException for blank or malformed input, and otherwise raise change
 * notifications for the field and SubmitCommand. SubmitCommand is rebuilt on each read from
 * behaviour functions that decide whether the request is complete and send it. SendRequest passes
 * the form with the product version and local machine code to the license client, then shows one
 * of three dialogs depending on the response, closing the window unless the response is Failed.
 */
using System;
using System.Net.Mail;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using Vallavan.Controls;
using Vallavan.Basis;
using Serilog;
using Microsoft.FSharp.Core;
using Vallavan.License;
using static Microsoft.FSharp.Collections.ListModule;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;
using static Microsoft.FSharp.Core.Operators;
using static Microsoft.FSharp.Core.PrintfModule;

namespace IxdaRio {
  namespace ViewModel {
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public partial class TrialLicenseRequestViewModel : ViewModel {
      /// <summary>
      /// Supplies the busy cursor dispatcher and the dialog service that SendRequest uses.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal IApp context;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Serilog.ILogger logger;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string name;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string email;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string company;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string phone;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string howDidYouLearn;

      /// <summary>
      /// A value below 1 means construction has not finished; the setters and commands then throw
      /// through FailInit.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int initCount;



      public string Name {
        get {
          return this.name;
        }
        // The value is stored before it is checked, so a blank name still replaces the field; only
        // accepted values raise notifications, and notifying SubmitCommand lets bindings fetch a
        // command with a fresh can-execute check.
        set {
          if (initCount < 1)
            IntrinsicFunctions.FailInit();
          this.name = value;

          if (string.IsNullOrWhiteSpace(value)) {
            throw new PropertyValidationException("Please enter your name");
          } else {

            this.OnPropertyChanged("Name");
            this.OnPropertyChanged("SubmitCommand");
          }

        }
      }

      public string Email {
        get {
          return this.email;
        }
        set {
          if (initCount < 1)
            IntrinsicFunctions.FailInit();
          this.email = value;

          // Blank input is rejected first; otherwise constructing a MailAddress serves only as a
          // format check, and any exception it throws becomes a validation message.
          if (string.IsNullOrWhiteSpace(email)) {
            throw new PropertyValidationException("Please enter your work e-mail address");
          } else {
            try {
              var email = new MailAddress(value);
            } catch (Exception exn1) {
              throw new PropertyValidationException("Please enter a valid e-mail address");
            }

            this.OnPropertyChanged("Email");
            this.OnPropertyChanged("SubmitCommand");
          }
        }
      }

      public string Company {
        get {
          return this.company;
        }
        set {
          if (initCount < 1)
            IntrinsicFunctions.FailInit();
          company = value;

          if (string.IsNullOrWhiteSpace(company)) {
            throw new PropertyValidationException("Please enter the name of the company you work for");
          } else {

            this.OnPropertyChanged("Company");
            this.OnPropertyChanged("SubmitCommand");
          }
        }
      }

      /// <summary>
      /// A new FuncCommand is built on every read, pairing the completeness check with the send
      /// action for this instance.
      /// </summary>
      public ICommand SubmitCommand {
        get {
          if (initCount < 1)
            IntrinsicFunctions.FailInit();

          FSharpFunc<object, bool> can_execute = IxdaRio.ViewModel.Behaviors.TrialLicenseRequest.IsRequestComplete<object>(this);
          FSharpFunc<object, Unit> execute = IxdaRio.ViewModel.Behaviors.TrialLicenseRequest.SendRequest<object>(this);


          return
            new FuncCommand(can_execute, execute);
        }
      }

      /// <summary>
      /// Cycles the busy cursor, then hands the form fields, product version, machine code and
      /// logger to RequestTrialLicense and branches on the kind of response.
      /// </summary>
      internal void SendRequest() {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
        BusyCursor.Instance.Cycle(this.context.BusyCursor.dispatcher, null);

        var curr_ver = PrismEnv.ProductVersion;
        var code = LicenseManager.Instance.GetLocalMachineCode();

        var result = TrialLicenseClient.RequestTrialLicense(this.Name, this.Email, this.Company,
          this.Phone, this.HowDidYouLearn, curr_ver, code, this.logger
        );

        // An existing license and a success both close the window after their dialog; Failed
        // leaves the form open with its entered values.
        if (result is TrialLicenseClient.Response.LicenseExistsCase) {
          IDialogServiceExtensions.ica(context.DialogService,
            "A trial license was recently issued",
            "We have recently issued a trial license to you. Please email us at sales@vendor.example if you need a new trial license."
          );
          this.CloseWindow();
        } else if (result is TrialLicenseClient.Response.Failed) {
          IDialogServiceExtensions.icb(context.DialogService,
            "The trial license processing failed",
            "Ooops, something went wrong. Please try again or email us at sales@vendor.example to get a trial license."
          );
        } else {
          // Any other response counts as success; the message is built with F# printf formatting,
          // inserting Email at the %P() placeholder.
          IDialogServiceExtensions.ibx(context.DialogService,
            "Your trial license has been issued",
            Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(
              new PrintfFormat<string, Unit, string, string, string>(
                "We have just emailed your trial license to %P(). Please check your inbox.",
                new object[] { this.Email },
                null
              )
            )
          );
          this.CloseWindow();
        }

      }

      /// <summary>
      /// Wraps the privacy-policy navigation behaviour for this instance in a command, built anew
      /// on each read.
      /// </summary>
      public ICommand PrivacyPolicyCommand {
        get {
          if (initCount < 1)
            IntrinsicFunctions.FailInit();
          return
            FuncCommand.New(new IxdaRio.ViewModel.Behaviors.TrialLicenseRequest.PrivacyPolicyNavigation(this));
        }
      }
    }
  }
}
