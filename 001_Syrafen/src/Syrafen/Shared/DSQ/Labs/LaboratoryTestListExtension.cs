  /*
   * Turns a laboratory test list query response into a flat list of DsqLaboratoryTestList records
   * by walking nested observation reports with extension methods. Control flows from
   * ToDsqLaboratoryTestList through each subject's observation report to ReadToFirstLevel, which
   * builds one record per component. Each record gets the report's time and status, then request
   * ids and prescriber name from the placer group, then code, description, keywords, abnormality
   * flag and collection time from the component's nested report. A record is kept only if a code
   * was set along the way. The interval, timestamp and text readers at the end are shared by these
   * steps.
   */
  using System;
  using System.Linq;
  using System.Collections.Generic;
  
  using Syrafen.Shared.Common;
  
  using Syrafen.Shared.DSQ.BusinessObjects;
  using Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestList;
  
  // ReSharper disable ForCanBeConvertedToForeach
  
  namespace Syrafen.Shared.DSQ.Labs
  {
    public static class LaboratoryTestListExtension
    {
       public static List<DsqLaboratoryTestList> ToDsqLaboratoryTestList(this POLB_IN364000QC response)
       {
          var result = new List<DsqLaboratoryTestList>();
          var controlActEvent = response.controlActEvent;
          // A response without a control act event yields an empty list rather than null.
          if (controlActEvent == null) return result;
      
          controlActEvent.subject.ReadTo(result);
          return result;
       }
      
       /// <summary>
       /// A null array adds nothing, and subjects whose Item is not an observation report are
       /// skipped.
       /// </summary>
       public static void ReadTo(this POLB_IN364000QCQUQI_MT120006QCSubject2[] subjects, List<DsqLaboratoryTestList> lst)
       {
          // TG    00   DET_PRODUIT                 subject[typeCode=SUBJ]               
          // TG    01   DET_OBSERVATION_RESULTAT    subject/observationReport -- 1
          if (subjects != null)
            foreach (var subject in subjects)
              if (subject.Item is POLB_MT004000CAObservationReport observationReport) observationReport.ReadToFirstLevel(lst);
       }
       
       public static void ReadToFirstLevel(this POLB_MT004000CAObservationReport observationReport,
                                           List<DsqLaboratoryTestList> lst)
       {
         // One record is made per component1 entry, and report-level fields are copied into each,
         // so all records from one report share the same effective time, status and request data.
         if (observationReport.component1 != null)
           foreach (var component in observationReport.component1)
             {
               var dsqLaboratoryTestList = new DsqLaboratoryTestList();
               if (observationReport.effectiveTime?.value != null) dsqLaboratoryTestList.EffectiveTime =  DsqDateParser.Parse(observationReport.effectiveTime.value, false); 
               if (observationReport.statusCode != null) dsqLaboratoryTestList.StatutRequete = observationReport.statusCode.code;
               if (observationReport.inFulfillmentOf != null)
                 foreach (var fulfillment in observationReport.inFulfillmentOf)
                   if (fulfillment.Item is POLB_MT001001CAPlacerGroup placerGroup) placerGroup.ReadTo(dsqLaboratoryTestList);
               
               // Code is only set through the nested report's battery request, so a component
               // without a matching nested report never gets a code and is dropped below.
               if (component.Item is POLB_MT004000CAObservationReport secondLevelObsReport) secondLevelObsReport.ReadToSecondLevel(dsqLaboratoryTestList);
               
               if (dsqLaboratoryTestList.Code != null ) lst.Add(dsqLaboratoryTestList);
             }
       }
      
       public static void ReadToSecondLevel(this POLB_MT004000CAObservationReport observationReport, DsqLaboratoryTestList dsqLaboratoryTestList)
       {
         // TG    46   DET_DOCUMENT_CLINIQUE C   component1/observationReport[classCode=OBSU][moodCode=EVN]    
         if (observationReport.code != null && observationReport.code.codeSystem == "2.16.840.1.113883.2.20.3.82")
           {
             if (observationReport.title != null) dsqLaboratoryTestList.MotsClesDocumentClinique = observationReport.title.Read();
             // Called before the readers for pertinent information and specimens; if several
             // battery requests carry a code, the last one sets Code and Description.
             observationReport.inFulfillmentOf.ReadTo(dsqLaboratoryTestList);
             observationReport.pertinentInformation2.ReadTo(dsqLaboratoryTestList);
             observationReport.specimen.ReadTo(dsqLaboratoryTestList);
           }
       }
       
       public static void ReadTo(this POLB_MT004000CAInFulfillmentOf[] items, DsqLaboratoryTestList dsqLaboratoryTestList) 
       {
         // TG    02   IDENT_ORDONNANCE            inFulfillmentOf/POLB_MT001001CA[batteryRequest]      
         if (items != null)
           foreach(var inFulfillmentOf in items)
             if (inFulfillmentOf.Item is POLB_MT001001CABatteryRequest request) request.ReadTo(dsqLaboratoryTestList);
       }
       
       public static void ReadTo(this POLB_MT004000CAPertinentInformation2[] pertinentInformations, DsqLaboratoryTestList dsqLaboratoryTestList)
       {
         // TG    55   PERT_ANORMALITE component1/observationReport[classCode=OBSU][moodCode=EVN]/pertinentInformation2[@typeCode=PERT]/supportingClinicalObservationEvent/value
         if (pertinentInformations != null)
           foreach (var pertinentInformation in pertinentInformations)
             if(pertinentInformation.supportingClinicalObservationEvent?.value != null){
               // The value is cast directly to INT, so it must be of that type here.
               var abnormalValue = ((INT)pertinentInformation.supportingClinicalObservationEvent.value).value;
               // Only "1" sets the flag, and nothing resets it, so one abnormal entry keeps it
               // true for the record.
               if (abnormalValue == "1") dsqLaboratoryTestList.IndicateurAnormalite = true;
             }
       }
       
       public static void ReadTo(this POLB_MT001001CABatteryRequest batteryRequest, DsqLaboratoryTestList dsqLaboratoryTestList)
       {
         // A null request or one without a code leaves Code and Description unchanged.
         if (batteryRequest?.code != null)
         {
           dsqLaboratoryTestList.Code = batteryRequest.code.code;
           dsqLaboratoryTestList.Description = batteryRequest.code.displayName;
         }
       }
       
       public static void ReadTo(this POLB_MT004000CASpecimen[] specimens, DsqLaboratoryTestList dsqLaboratoryTestList)
       {
         // Each specimen with a collection event overwrites the collection time, so the last one
         // wins.
         if (specimens != null)
           foreach (var specimen in specimens) specimen.specimen.ReadTo(dsqLaboratoryTestList);
       }
       
       public static void ReadTo(this COCT_MT080100CASpecimen specimen, DsqLaboratoryTestList dsqLaboratoryTestList)
       {
         // A null effectiveTime is handled by Read, which then returns null.
         if (specimen?.productOf?.specimenCollectionProcedureEvent != null)
           dsqLaboratoryTestList.DateHeurePrelevement = specimen.productOf.specimenCollectionProcedureEvent.effectiveTime.Read(ItemsChoiceType3.low);
       }
       
       /// <summary>
       /// Items and ItemsElementName are parallel arrays, where the name at index i labels item i.
       /// For example, with names [high, low], asking for low finds index 1 and reads Items[1] as
       /// IVXB_TS. Null is returned when either array is null, the name is absent or the value is
       /// null.
       /// </summary>
       public static DateTime? Read(this IVL_TS ts, ItemsChoiceType3 itemChoiceType)
       {
         if (ts?.Items != null && ts.ItemsElementName != null)
         {
           var itemIndex = Array.IndexOf(ts.ItemsElementName, itemChoiceType);
           if (itemIndex != -1 )
           {
             var itemValue = (IVXB_TS)ts.Items[itemIndex];
             if (itemValue.value != null) return DsqDateParser.Parse(itemValue.value, false);
           }
         }
         
         return null;
       }
       
       public static DateTime? Read(this TS ts)
       {
         if (ts?.value != null) return  DsqDateParser.Parse(ts.value, false);
         return null;
       }
       
       /// <summary>
       /// Null when st or its Text is null.
       /// </summary>
       public static string Read(this ST st) => st?.Text?.Join(" ");
       
       public static void ReadTo(this POLB_MT001001CAPlacerGroup placerGroup, DsqLaboratoryTestList dsqLaboratoryTestList)
       {
         if (placerGroup != null) 
         {
           if (placerGroup.id != null)
           {
             // The id's extension and root go to separate fields, and both are left unset when id
             // is null.
             dsqLaboratoryTestList.IdRequete = placerGroup.id.extension;
             dsqLaboratoryTestList.RootIdRequete = placerGroup.id.root;
           }
           
           // A missing subjectOf2 skips this step, and a null control act event is handled by its
           // reader.
           placerGroup.subjectOf2?.controlActEvent.ReadTo(dsqLaboratoryTestList);
         }
       }
       
       public static void ReadTo(this COCT_MT130001CAControlActEvent controlActEvent, DsqLaboratoryTestList dsqLaboratoryTestList)
       {
         if (controlActEvent == null) return;
         controlActEvent.author.ReadTo(dsqLaboratoryTestList);
       }
       
       public static void ReadTo(this COCT_MT130001CAAuthor3 author, DsqLaboratoryTestList dsqLaboratoryTestList)
       {
         // TG    23   NOM_PROVIDER                subject/observationReport[typeCode=OBS]/component1/observationReport[classCode=OBSU][moodCode=EVN]/inFulfillmentOf/batteryRequest[classCode="BATTERY"][moodCode="RQO"]/author/assignedEntity[classCode=ASSIGNED]/assignedPerson
       
         if (author?.Item is COCT_MT090108CAAssignedEntity assignedEntity) assignedEntity.ReadTo(dsqLaboratoryTestList);
       }
       
       public static void ReadTo(this COCT_MT090108CAAssignedEntity assignedEntity, DsqLaboratoryTestList dsqLaboratoryTestList)
       {
         // assignedEntity is only reached through the type pattern in the author reader, so it is
         // not null here; name parts other than family and given are ignored, and a later part of
         // the same kind overwrites an earlier one.
         if (assignedEntity.assignedPerson?.name?.Items != null)
           foreach (var name in assignedEntity.assignedPerson.name.Items)
             if (name.Text != null)
             {
               if (name is enfamily) dsqLaboratoryTestList.PrescriptorLastName = name.Text.Join(" ");
               if (name is engiven) dsqLaboratoryTestList.PrescriptorFirstName = name.Text.Join(" ");
             }
       }
    }
  }
