/*
 * Contract for a disposable application window that ties together the domain model, object
 * selection, model view, command context and tool builder. Callers use it to show or hide the
 * window, run commands through CommandExe and learn whether that succeeded, and check whether an
 * operation window is showing. It also exposes the hosting Assembly, rebuilding of the UI tool
 * builder, and closing and exit steps.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Graphics;

namespace fmInterfaceBase;

public interface IAppWindow : IDisposable
{
    void OnLoad();
    void Destroy();

    DomainModel Model { get; set; }
    ObjectSelection ObjectSelection { get; }
    IModelView ModelView { get; }

    CommandContext GetCommandContext();
    CommandContext CommandContext { get; }

    UIToolBuilder UIToolBuilder { get; }

    Assembly GetAssembly();

    bool IsHidden();
    bool IsCurrentlyHidden();
    void ShowWindow(bool show);

    bool OperationWindowShowing();
    bool CommandExe( Command command );

    void UpdateUIBuilder();

    bool ClosingProcess();
    void CloseFormImmediately();
    void DoExitMainForm();
}
