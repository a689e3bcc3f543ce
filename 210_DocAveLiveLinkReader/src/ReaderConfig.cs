/*
 * Read-only view of one job's settings: ids, restore and stage levels, last job time, folders,
 * host address, security text, stage and temp locations, a test run flag and the JobReport. Every
 * property only returns its private field, and no setter is shown, so values reach it only through
 * code inside the class.
 */
using System;
using Ralmeno.Common;
using System.Collections;
using System.Data.SqlClient;
using System.Net.Sockets;

namespace DocAveLiveLinkReader
{
public class ReaderConfig {
    private static EvtaBex mLog;
    private string mJobId;
    private string mPlanId;
    private RestoreLevel mRestoreLevel;
    /// <summary>
    /// Left unassigned, this stays DateTime.MinValue.
    /// </summary>
    private DateTime mLastJobTime;
    private string mJobFolder;
    private string mPlanFolder;
    private string mLocalHostIP;
    private string mGlobalSecurity;
    /// <summary>
    /// Public untyped ArrayList: items come back as object, so readers must cast each one.
    /// </summary>
    public ArrayList mLocationPath;
    /*
     * Default or 0 : not a StageJob 1 : Stage Job 2 : Stage Restore Job 
     */
    // [StageJob]
    private StageOption mStageLevel;
    /// <summary>
    /// JobReport is a class, so the property hands out this same object; a change to its TotalSize
    /// through the property is seen here too.
    /// </summary>
    private JobReport mJobReport;
    // [Backup Job] mStageLevel = 1 means back up to stage
    // [Restore Job] mStageLevel = 2 means back up to stage location
    private string mStageLocationPath;
    private string mTempDataLocation;

    // [Other]
    private bool mIsTestRun;

    /// <summary>
    /// False unless assigned, as for any bool field.
    /// </summary>
    public bool IsTestRun {
        get {
            return this.mIsTestRun;
        }
    }
    public string JobId {
        get {
            return this.mJobId;
        }
    }
    public string PlanId {
        get {
            return this.mPlanId;
        }
    }
    public DateTime LastJobTime {
        get {
            return this.mLastJobTime;
        }
    }
    /// <summary>
    /// Full is the enum's 0 value, so a config whose level was never set reports Full.
    /// </summary>
    public RestoreLevel RestoreLevel {
        get {
            return this.mRestoreLevel;
        }
    }

    public string JobFolder
    {
        get
        {
            return this.mJobFolder;
        }
    }
    public string PlanFolder
    {
        get
        {
            return this.mPlanFolder;
        }
    }
    public string LocalHostIP {
        get {
            return this.mLocalHostIP;
        }
    }
    public string GlobalSecurity
    {
        get
        {
            return this.mGlobalSecurity;
        }
    }
    /// <summary>
    /// Normal is 0, so an unset stage level reads as Normal.
    /// </summary>
    public StageOption StageLevel {
        get {
            return this.mStageLevel;
        }
    }
    public JobReport JobReport {
        get {
            return this.mJobReport;
        }
    }
    public string StageLocationPath {
        get {
            return this.mStageLocationPath;
        }
    }
    public string TempDataLocation {
        get {
            return this.mTempDataLocation;
        }
    }
}
}
