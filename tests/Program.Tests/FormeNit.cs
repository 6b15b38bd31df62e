using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Program.Tests
{
    /// <summary>
    /// Jedna STA nit koja za cijelo izvođenje pumpa poruke WinFormsa. Monov WindowsFormsSynchronizationContext sve dostave
    /// (npr. RunWorkerCompleted radnika forme) šalje niti koja ga je prva stvorila: to je ova, stvorena pri učitavanju testova,
    /// prije ijednog testa. Testovi koji prikazuju formu ili pokreću radnika forme rade na njoj (Pokreni), s gornjom granicom čekanja.
    /// </summary>
    internal static class FormeNit
    {
        private static SynchronizationContext kontekst;
        private static ApplicationContext petlja;
        private static Thread nit;
        private static Exception greskaPokretanja;

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            var spremna = new ManualResetEventSlim();
            nit = new Thread(() =>
            {
                try
                {
                    kontekst = new WindowsFormsSynchronizationContext();
                    SynchronizationContext.SetSynchronizationContext(kontekst);
                    petlja = new ApplicationContext();
                }
                catch (Exception ex)
                {
                    // npr. bez X poslužitelja: testovi s formama padaju s ovom greškom, ostali se izvode
                    greskaPokretanja = ex;
                    return;
                }
                finally
                {
                    spremna.Set();
                }
                Application.Run(petlja);
            }) { IsBackground = true, Name = "WinForms" };
            nit.SetApartmentState(ApartmentState.STA);
            nit.Start();
            spremna.Wait();
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Zaustavi();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Zaustavi();
        }

        // na kraju izvođenja petlja poruka završava sama, pa nit nije prekinuta (ThreadAbort) pri gašenju
        private static void Zaustavi()
        {
            if (!nit.IsAlive) return;
            kontekst.Post(_ => petlja.ExitThread(), null);
            nit.Join(TimeSpan.FromSeconds(30));
        }

        /// <summary>Izvodi test na niti WinFormsa i čeka njegov kraj, najviše zadane sekunde; greška testa prenosi se pozivatelju.</summary>
        public static void Pokreni(Action test, int sekundi = 300)
        {
            if (kontekst == null)
                throw new InvalidOperationException("Nit WinFormsa nije pokrenuta.", greskaPokretanja);
            Exception greska = null;
            var gotovo = new ManualResetEventSlim();
            kontekst.Post(_ => { try { test(); } catch (Exception ex) { greska = ex; } finally { gotovo.Set(); } }, null);
            if (!gotovo.Wait(TimeSpan.FromSeconds(sekundi)))
                throw new TimeoutException("Test na niti WinFormsa nije završio za " + sekundi + " s.");
            if (greska != null) ExceptionDispatchInfo.Capture(greska).Throw();
        }
    }
}
