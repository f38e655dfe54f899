/*
 * Declares the value enums used by the imposition interface, a FunctionID enum with one entry per
 * remote operation, and the interfaces those operations belong to. The return types set the call
 * order: ISheelaServer creates an IServerSession, which opens either an IJob for printing or an
 * IPreviewSession. An IJob opens an IDeliverset, which takes PDL pages and hands out sheets or
 * spreads one at a time. A preview session pushes its results to an ISheetListener or
 * ISpreadListener, passing a complete flag with each list.
 */
using System;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai
{
  /// <summary>
  /// None of these enums set explicit values, so members number from zero in declaration order.
  /// Inserting or reordering a member changes the value of every member after it.
  /// </summary>
  public enum AlignmentHorizontal {
    Left, 
    Center, 
    Right
  }

  public enum AlignmentVertical {
    Top, 
    Center, 
    Bottom
  }

  public enum BindingEdge {
    Left, 
    Right, 
    Top, 
    Bottom
  }

  public enum BookletLayout {
    LayoutOnly, 
    LayoutCreepInsideOut, 
    LayoutCreepOutsideIn
  }

  public enum ContentOrientation {
    Portrait, 
    Landscape
  }

  public enum CoverPlexity {
    None, 
    FrontOnly, 
    BackOnly, 
    Both
  }

  public enum Face {
    Front, 
    Back
  }

  public enum FinishingPosition {
    TopLeft, 
    TopRight, 
    BottomLeft, 
    BottomRight, 
    LeftEdge, 
    RightEdge, 
    TopEdge, 
    BottomEdge, 
    Middle
  }

  public enum FoldPrintSide {
    Inside, 
    Outside
  }

  public enum FoldType {
    ZFold, 
    VFold, 
    GateFold, 
    SimpleGateFold, 
    ParallelFold, 
    TriFoldIn, 
    TriFoldOut, 
    ZFoldLargeSheetsOnly
  }

  /// <summary>
  /// Each object type has _REMOVE_REF and _ADD_REF entries followed by its methods. The values run
  /// from 0 for SHEELASERVER__CONNECT to 28 for DELIVERSET_GET_NEXT_SPREAD.
  /// </summary>
  public enum FunctionID {
    SHEELASERVER__CONNECT, 
    SHEELASERVER__REMOVE_REF, 
    SHEELASERVER__ADD_REF, 
    SHEELASERVER_CREATE_SERVER_SESSION, 
    SERVERSESSION__REMOVE_REF, 
    SERVERSESSION__ADD_REF, 
    SERVERSESSION_OPEN_JOB_FOR_PRINTING, 
    SERVERSESSION_OPEN_PREVIEW_SESSION, 
    SHEETLISTENER__REMOVE_REF, 
    SHEETLISTENER__ADD_REF, 
    SHEETLISTENER_SHEETS_CALCULATED, 
    SPREADLISTENER__REMOVE_REF, 
    SPREADLISTENER__ADD_REF, 
    SPREADLISTENER_SPREADS_CALCULATED, 
    JOB__REMOVE_REF, 
    JOB__ADD_REF, 
    JOB_OPEN_DELIVERSET, 
    JOB_CLOSE_JOB, 
    PREVIEWSESSION__REMOVE_REF, 
    PREVIEWSESSION__ADD_REF, 
    PREVIEWSESSION_CALCULATE_JOB_IMPOSITIONS_FOR_PRINT_PREVIEW, 
    PREVIEWSESSION_CALCULATE_JOB_IMPOSITIONS_FOR_SPREAD_PREVIEW, 
    PREVIEWSESSION_CLOSE_SESSION, 
    DELIVERSET__REMOVE_REF, 
    DELIVERSET__ADD_REF, 
    DELIVERSET_ADD_PDL_PAGE, 
    DELIVERSET_CLOSE_DELIVERSET, 
    DELIVERSET_GET_NEXT_SHEET, 
    DELIVERSET_GET_NEXT_SPREAD
  }

  public enum LayoutDirection {
    Column, 
    Row
  }

  public enum LeafEdge {
    Left, 
    Right, 
    Top, 
    Bottom
  }

  public enum MarkCategory {
    Trim, 
    Stitch, 
    Cut, 
    Fold, 
    Punch
  }

  public enum MediaFeedEdge {
    Sef, 
    Lef
  }

  public enum MediaSource {
    FrontCover, 
    BackCover, 
    PdlPage
  }

  public enum MediaTab {
    No, 
    Inclusive
  }

  public enum Plexity {
    Simplex, 
    Duplex
  }

  public enum PunchType {
    Fixed, 
    Two, 
    Three, 
    Four
  }

  public enum RequiredLeafSide {
    ForceToFront, 
    ForceToBack, 
    Automatic
  }

  public enum Same2UpLayout {
    IdenticalStacks, 
    RotateFirstStack, 
    RotateSecondStack
  }

  /// <summary>
  /// SheetAvailability and SpreadAvailability share the MorePdlPagesNeeded name but are separate
  /// types with their own values.
  /// </summary>
  public enum SheetAvailability {
    SheetAvailable, 
    MorePdlPagesNeeded, 
    NoMoreSheetsAvailable
  }

  public enum SheetEdge {
    Left, 
    Right, 
    Top, 
    Bottom
  }

  public enum SpreadAvailability {
    SpreadAvailable, 
    MorePdlPagesNeeded, 
    NoMoreSpreadsAvailable
  }

  public enum SpreadPositioning {
    LeftRight, 
    TopBottom, 
    RightLeft, 
    BottomTop, 
    TopBottomCalendar
  }

  /// <summary>
  /// Inside this namespace, an unqualified ValueType resolves to this enum rather than
  /// System.ValueType, even though System is imported.
  /// </summary>
  public enum ValueType {
    PdlPage, 
    ColorBar, 
    InfoBar, 
    Mark, 
    PageNumber
  }

  public interface IDeliverset
  {
    /// <summary>
    /// The caller supplies the id for each page.
    /// </summary>
    void AddPdlPage(PdlPageSettings settings, int id);
    void CloseDeliverset(bool lastSetOfJob);
    SheetResult GetNextSheet();
    SpreadResult GetNextSpread();
  }

  public interface IJob
  {
    IDeliverset OpenDeliverset(DeliversetSettings settings);
    void CloseJob();
  }

  public interface IPreviewSession
  {
    /// <summary>
    /// The chunk size parameters are passed through as given, and the listener's complete flag
    /// marks the last delivery.
    /// </summary>
    void CalculateJobImpositionsForPrintPreview(JobModel job, ISheetListener sheetListener, int sheetChunkSize);
    void CalculateJobImpositionsForSpreadPreview(JobModel job, ISpreadListener spreadListener, int spreadChunkSize);
    void CloseSession();
  }

  public interface IServerSession
  {
    IJob OpenJobForPrinting(int jobId, JobSettings jobSettings);
    IPreviewSession OpenPreviewSession(int jobId);
  }

  public interface ISheelaServer
  {
    IServerSession CreateServerSession(string clientName);
  }

  public interface ISheetListener
  {
    void SheetsCalculated(List<Sheet> sheets, bool complete);
  }

  public interface ISpreadListener
  {
    void SpreadsCalculated(List<Spread> spreads, bool complete);
  }
}
