using Infrastructure.DataContract.Attributes;
using SequenceTypeRes = Infrastructure.DataContract.Resources.Enum.SequenceType;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Names of the different type of sequences (for Working Sequences)
    /// </summary>
    [EnumResource(typeof(SequenceTypeRes))]
    public enum SequenceType : short
    {
        /// <summary>
        /// The rx number of a prescription should have a name that follows this norm tXYXXXXXXX
        /// X represents a number between 1 to 9
        /// Y represents a number between 1 to 9.
        /// Hence used to support multiple SourceId to generate unique RxNumbers;
        /// The source Id ranges from 1 t0 99,
        /// The RxNumber starts at 1 and ends at 9999999,
        /// SuffixAlpha may contain letters A-Z and could be used to form additional 65762(26^3) rxNumbers
        /// e.g. t7000123H2 is a valid RxNumber
        /// RxNumber is the key that uniquely identifies Prescription file
        /// It is of type Int64 and maximum id generated could be computed as follows
        /// We add 2 AlphaNumeric Characters into a string
        /// The first set of 7 number could go up to 9999999 (as the SourceId+RxNumber cannot exceed 9 as we hard coded 2 alpha numeric into rx number)
        /// and remaining field to 99 e.g. t9(0s or Xs)(0s or Xs)(0s or Xs)(0s or Xs)(0s or Xs)(0s or Xs)(0s or Xs)(0s or Xs) XX
        /// with a max value of 9E15s yet the there is no restriction on the max possible SourceId as it is governed by the remaining 6 positions that can hold SourceId and RxNumber
        /// Hence in theory the SourceId could be extended (beyond 1 to 99) by 6 digits that is to say 99999, with SourceId=0 being reserved as for RxNumber 
        /// XX refers to Alpha valus A to ZZ SC501241A
        /// The Alpha numeric character could be combined (except for antibiotics) only if it fulfils the criteria
        /// (SC501241A and SC501249A where 0s are extracted and 1 is incremented) (KL271240A and KL281241A where A to Z rolls over and new Date) 
        /// </summary>
        Rx = 0,

        /// <summary>
        /// The tx number of a transaction should have a name that follows this norm XXXXXXX where Txnumbers are emitted sequentially (1,2,3,4,5...),Hence the numbers suffice the need of the banking system as it is unique,
        /// The tx number needs to be unique by itself (the tx number comes from the pool of Store’s sequences) Only for the tx number, starts at 1
        /// It is of type int64 and it should include MIN(tx number) and MAX(tx number)
        /// The maximum natural number possible is 9,223,372,036,854,775,807
        /// MIN=0 MAX=9,223,372,036,854,775,807
        /// Range of txNumber for firstTransaction >=0 <=tx Number
        /// Special cases: We start sequencing txNumber from 1
        /// In a scenario, where Tx activity had started in a previous installation
        /// Before the commit of converting txNumber to nullable long 16/04/2015
        /// Range of FirstTransactionPhysicalId  >=0; <=TxNumber
        /// In a scenario, where the user didnt take advantage of the application capability to continue numbering RX @ the last id
        /// Id value of the absolute initial transaction will be 1 because RX was numbered without using the application capability to assign a start value
        /// Id value of the absolute initial transaction would be set to 0 
        /// if there is an existing transaction (created after the inital rx, eg. delivery ticket...)
        /// In this case, we consider that the store has created transactions numbered without using the application capability to assign a start value.
        /// Therefore, the Max/Min id value
        /// Id value of the first transaction+Incremeter where Incrementer=1,10 or 100 depends on the coupling,
        /// This decimal value is useful on when is used with another machines where each machine has its own sequetial counter
        /// e.g. Txnumber 10001,10002,10003,10004 and 10011,10012,10013,10024 coming from A and B
        /// </summary>
        Tx = 1,

        /// <summary>
        /// int64 valid only if workorder of OrderType INVOICE corresponds to claims
        /// </summary>
        CphaClaim = 2,

        /// <summary>
        /// The professional service number of a professional service document should have a name that follows this norm XXXXXXX where professional service numbers are emitted sequentially (1,2,3,4...,1000000),
        /// Hence the numbers suffice the need of the banking system as it is unique.
        /// The professional service number needs to be unique by itself (the professional service number comes from the pool of Store’s sequences’ subset).
        /// Only for the the professional service number, starts at 1.
        /// It is of type int64 and it should include MIN(professional service number) and MAX(professional service number)
        /// MIN=0 MAX=9,223,372,036,854,775,807.
        /// Special cases: We start sequencing professional service number from 1
        /// </summary>
        ProfessionalService = 3,

        /// <summary>
        /// Used to control the receipts' IDs
        /// </summary>
        ReceiptId = 4,

        /// <summary>
        /// The output number are now globlal accross output filders.
        /// </summary>
        OutputNumber = 5,

        /// <summary>
        /// Use for the patient file number
        /// </summary>
        PatientFileNumber = 6,

        /// <summary>
        /// Use for numbers of work order
        /// </summary>
        WorkOrderNumber = 7,

        /// <summary>
        /// Use for the AR Account number
        /// </summary>
        ARAccountNum = 8,

        /// <summary>
        /// Use for the AR invoice number
        /// </summary>
        ARInvoiceNum = 9,

        /// <summary>
        /// Use for the AR payment number
        /// </summary>
        ARPaymentNum = 10,

        /// <summary>
        /// Use for the numbers of PatientDocument
        /// </summary>
        PatientDocumentNumber = 11
    }
}
