using System;
using System.Collections.Generic;
using System.Threading;
using Castle.DynamicProxy;
using CommonServiceLocator;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Message.Note;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Note.Controllers;
using Xunit;

namespace Pharmacy.Presentation.Module.Prescription.Tests
{
    public class NoteBrowserControllerTests
    {
        [Fact]
        public void NotesOfTheModuleAreReadOffTheCallerAndHandedToTheCallback()
        {
            var notes = new[] { new NoteDataContract { SourceType = ModuleType.Patient } };
            var client = new NoteClient(notes);
            ServiceLocator.SetLocatorProvider(() => new ActiveContextLocator());
            var controller = new NoteBrowserController(() => client);
            var request = new NotePerModuleRequest { UniqueId = Guid.NewGuid(), ModuleType = ModuleType.Patient };

            NoteDataContract[] received = null;
            using (var done = new ManualResetEventSlim())
            {
                controller.ReadNotes(request, result =>
                {
                    received = result;
                    done.Set();
                });

                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            }

            Assert.Same(notes, received);
            Assert.Same(request, client.Request);
        }

        /// <summary>
        /// The note service: answers ReadAll with the notes it holds.
        /// </summary>
        private class NoteClient : INoteServiceSimpleClient
        {
            private readonly NoteDataContract[] _notes;

            public NoteClient(NoteDataContract[] notes)
            {
                _notes = notes;
            }

            public NotePerModuleRequest Request { get; private set; }

            public NoteDataContract[] ReadAll(NotePerModuleRequest request)
            {
                Request = request;
                return _notes;
            }

            public Guid Create(NoteDataContract request) { throw new NotSupportedException(); }
            public void Delete(Guid uniqueId) { throw new NotSupportedException(); }
            public Guid DeleteNoteDetail(Guid uniqueId) { throw new NotSupportedException(); }
            public NoteDataContract Read(Guid uniqueId) { throw new NotSupportedException(); }
            public NoteDataContract[] ReadAllMultipleSources(NotePerModuleRequest request) { throw new NotSupportedException(); }
            public SubjectDataContract[] ReadAllSubjects() { throw new NotSupportedException(); }
            public SubjectDataContract[] ReadAllSubjectsForMultipleSources(NotePerModuleRequest request) { throw new NotSupportedException(); }
            public SubjectDataContract[] ReadAllSubjectsForSource(NotePerModuleRequest request) { throw new NotSupportedException(); }
            public NoteDataContract ReadByNoteDetailUniqueId(Guid request) { throw new NotSupportedException(); }
            public NoteDetailDataContract ReadNoteDetail(Guid uniqueId) { throw new NotSupportedException(); }
            public NoteDetailDataContract[] ReadNoteDetailData(Guid uniqueId) { throw new NotSupportedException(); }
            public AggregateSearchResultDataContract<SubjectDataContract> SearchSubject(SubjectSearchParametersDataContract request) { throw new NotSupportedException(); }
            public void Update(NoteDataContract request) { throw new NotSupportedException(); }
            public Guid UpdateNoteDetail(NoteDataContract request) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// An active application context, so the controller hands results on.
        /// </summary>
        private class ActiveContextLocator : ServiceLocatorImplBase
        {
            private static readonly IApplicationContext Context =
                new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IApplicationContext>(new ActiveInterceptor());

            protected override object DoGetInstance(Type serviceType, string key)
            {
                return serviceType == typeof(IApplicationContext) ? Context : null;
            }

            protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
            {
                return new object[0];
            }
        }

        private class ActiveInterceptor : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                var returnType = invocation.Method.ReturnType;
                invocation.ReturnValue = invocation.Method.Name == "get_IsActive"
                    ? true
                    : returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
            }
        }
    }
}
