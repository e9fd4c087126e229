/*
 * Owns the vehicle and near-miss detector attachments and switches them as a group across the run
 * lifecycle. setUpInitials builds the lists, registers both attachments and leaves them disabled,
 * and setUpBeforeRun enables them. pauseDetectorAttachment pauses a single attachment and tracks
 * it in pausedDetectorAttachmentsList. reset returns everything to the disabled state that follows
 * setup.
 */
using UnityEngine;
using System.Collections.Generic;

public class DetectorManager : GamePlayManager {

    public List<DetectorAttachment> detectorAttachmentsList;
    public List<DetectorAttachment> pausedDetectorAttachmentsList;

    public DetectorAttachment vehicleDetectorAttachment;
    public DetectorAttachment nearMissDetectorAttachment;

    public override void setUpInitials()
    {
        base.setUpInitials();
        setUpDetectorAttachments();
    }

    private void setUpDetectorAttachments()
    {
        detectorAttachmentsList = new List<DetectorAttachment>();
        pausedDetectorAttachmentsList = new List<DetectorAttachment>();
        addDetectorAttachments();
        setEnableDetectorAttachements(false);
    }

    private void addDetectorAttachments()
    {
        detectorAttachmentsList.Add(vehicleDetectorAttachment);
        detectorAttachmentsList.Add(nearMissDetectorAttachment);
    }

    protected override void setUpBeforeRun()
    {
        base.setUpBeforeRun();
        setEnableDetectorAttachements(true);
    }

    public void pauseDetectorAttachment(DetectorAttachment detectorAttachment, bool pause)
    {
        // Pausing clears isActive and pauses the attachment's detectors before disabling the
        // component, while resuming enables the component first; the Contains checks keep the
        // paused list free of duplicates, so repeated calls with the same value leave it
        // unchanged.
        if (pause)
        {
            detectorAttachment.isActive = false;
            detectorAttachment.pauseDetectors(true);
            if (!pausedDetectorAttachmentsList.Contains(detectorAttachment))
            {
                pausedDetectorAttachmentsList.Add(detectorAttachment);
            }
            detectorAttachment.enabled = false;
        }
        else
        {
            detectorAttachment.enabled = true;
            detectorAttachment.isActive = true;
            detectorAttachment.pauseDetectors(false);
            if (pausedDetectorAttachmentsList.Contains(detectorAttachment))
            {
                pausedDetectorAttachmentsList.Remove(detectorAttachment);
            }
        }
    }

    private void setEnableDetectorAttachements(bool enable)
    {
        for (int i = 0; i < detectorAttachmentsList.Count; i++)
        {
            detectorAttachmentsList[i].enabled = enable;
            detectorAttachmentsList[i].isActive = enable;
        }
    }

    public override void reset()
    {
        base.reset();
        // Each attachment is enabled before its own reset runs; then all are disabled again and
        // the paused list is emptied, matching the state right after setup.
        for (int i = 0; i < detectorAttachmentsList.Count; i++)
        {
            detectorAttachmentsList[i].enabled = true;
            detectorAttachmentsList[i].reset();
        }
        setEnableDetectorAttachements(false);
        pausedDetectorAttachmentsList.Clear();
    }
}
