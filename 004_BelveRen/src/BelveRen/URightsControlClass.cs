/*
 * Keeps a rights database in step with a fixed rights catalogue and answers permission questions
 * against an in-memory list. The constructor first makes sure four account-level rows exist, then,
 * for one of four recognised software ids, inserts any catalogue right the database lacks with a
 * grant row per standard level, and finally adds any level/right grant still absent. CheckAccess
 * is the public entry point for queries and picks the access, read or write check. Each check lets
 * the superadmin flag win, then a caller-supplied special-case list, then an OptionsList entry
 * matched case-insensitively on account type and option code. Database failures during
 * construction are swallowed, so they do not stop the object from being built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;
using DataServiceKPr;

namespace BelveRen
{
    /// <summary>
    /// Building an instance writes to the database, so creating one per software id also brings
    /// that id's rights tables up to date. After construction, the instance serves read-only
    /// permission checks over OptionsList.
    /// </summary>
    public class URightsControlClass
    {
        /// <summary>
        /// Supplies AccLevels.Administrator, the value a check compares the raw level code against
        /// when OptionsList has no entry for the requested code.
        /// </summary>
        public AccountLevels AccLevels { get; set; }
        /// <summary>
        /// Holds the n/r/w marker strings, which callers may replace through the SecurityLevels
        /// properties.
        /// </summary>
        public SecurityLevels SecLevels { get; set; }
        /// <summary>
        /// Searched by every check, and it starts empty. While it stays empty every lookup misses,
        /// so without a special case or the superadmin flag only a level code equal to
        /// AccLevels.Administrator is granted anything. Lookups take the first match, so a later
        /// entry with the same account type and code is never used.
        /// </summary>
        public List<RightsClass> OptionsList { get; set; }

        /// <summary>
        /// softwareId is compared as an exact string against "2", "9", "10" and "7". Any other
        /// value, including null or one with spaces, skips the rights sync, though the level rows
        /// are still checked.
        /// </summary>
        public URightsControlClass(string softwareId)
        {
            AccLevels = new AccountLevels();
            SecLevels = new SecurityLevels();
            OptionsList = new List<RightsClass>();
            // Must run before the sync, because the sync fetches the four level rows by code and
            // skips the first-pass grant for any level it cannot find.
            CheckLevelsExists();
            DBRigthsSync(softwareId);
        }

        private void CheckLevelsExists()
        {
            // Any exception from the data service ends the method silently. Levels handled before
            // the failure keep what was inserted, and later levels are not checked.
            try
            {
                // Admin level
                var admin = DSKorisnickaPrava.GetPravaRazinabyLevelCode(((int)AccountLevelsEnum.Administrator).ToString());
                // A level is looked up by its code, the enum value as a decimal string, and
                // created only when the lookup returns null. Repeated construction therefore adds
                // no second row as long as the lookup finds the earlier one.
                if (admin == null)
                {
                    // The stored name is the enum member name and the code is its numeric value,
                    // with the row marked active.
                    DSKorisnickaPrava.AddPravaRazina(new Prava_Razina()
                    {
                        Aktivan = 1,
                        Naziv = AccountLevelsEnum.Administrator.ToString(),
                        Sifra = ((int)AccountLevelsEnum.Administrator).ToString()
                    });
                }


                // Operater level
                var operater = DSKorisnickaPrava.GetPravaRazinabyLevelCode(((int)AccountLevelsEnum.Operater).ToString());
                // The Operater, Gost and Prilagodeno levels go through the same find-or-create
                // step, each independent of whether the previous level already existed.
                if (operater == null)
                {
                    DSKorisnickaPrava.AddPravaRazina(new Prava_Razina()
                    {
                        Aktivan = 1,
                        Naziv = AccountLevelsEnum.Operater.ToString(),
                        Sifra = ((int)AccountLevelsEnum.Operater).ToString()
                    });
                }

                var gost = DSKorisnickaPrava.GetPravaRazinabyLevelCode(((int)AccountLevelsEnum.Gost).ToString());
                if (gost == null)
                {
                    DSKorisnickaPrava.AddPravaRazina(new Prava_Razina()
                    {
                        Aktivan = 1,
                        Naziv = AccountLevelsEnum.Gost.ToString(),
                        Sifra = ((int)AccountLevelsEnum.Gost).ToString()
                    });
                }

                var prilagodjeno = DSKorisnickaPrava.GetPravaRazinabyLevelCode(((int)AccountLevelsEnum.Prilagodeno).ToString());
                if (prilagodjeno == null)
                {
                    DSKorisnickaPrava.AddPravaRazina(new Prava_Razina()
                    {
                        Aktivan = 1,
                        Naziv = AccountLevelsEnum.Prilagodeno.ToString(),
                        Sifra = ((int)AccountLevelsEnum.Prilagodeno).ToString()
                    });
                }

            }
            catch
            {
            }

        }
        /// <summary>
        /// Runs two passes for a recognised id. First it inserts catalogue rights the database
        /// lacks for that application, each with one grant per standard level. Then it walks every
        /// catalogue right against every level row in the database and adds any grant still
        /// missing. Grant values come from the catalogue entry's GetAccessRuleByLevel,
        /// GetReadRuleByLevel and GetWriteRuleByLevel, given the level's Sifra.
        /// </summary>
        private void DBRigthsSync(string softwareId)
        {
            // An exception outside the per-grant try blocks abandons the rest of the work for this
            // id without any report. Such exceptions can come from a lookup, from AddRight or from
            // the second pass.
            try
            {
                #region ivirt
                // Exact, case-sensitive string comparisons choose the catalogue. Ids other than 2,
                // 9, 10 and 7 fall through every branch, and nothing is written.
                if (softwareId == "2")
	            {
                    #region add missing record rights
                    List<VizitRight> missingList = new List<VizitRight>();
                    // The catalogue for this id. Each entry's Code becomes Objekt_id and its Name
                    // becomes Naziv of any row inserted below.
                    List<VizitRight> rights = VizitFinRights.vizitFinRights;

                    // Existing rights rows for this application are read once before the loop.
                    // Rights inserted further down are not added to this list.
                    List<Prava_Objekt> baseRights = DSKorisnickaPrava.GetListuPravaByAppID(softwareId);
                    foreach (VizitRight rite in rights)
                    {
                        // In this branch a right counts as present when any row has the same
                        // Objekt_id. The other three branches also require Aplikacija_id to equal
                        // the id converted to a byte. Each catalogue code costs a linear scan of
                        // baseRights.
                        var item = baseRights.Where(x => x.Objekt_id == rite.Code).FirstOrDefault();
                        if (item == null)
                        {
                            missingList.Add(rite);
                        }
                    }

                    // razinaSifra is reused to fetch the four standard level rows once per sync. A
                    // null row only skips that level's grant in the first pass, because the second
                    // pass covers every level the database lists.
                    int razinaSifra = ((int)AccountLevelsEnum.Administrator);
                    Prava_Razina admin = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Operater);
                    Prava_Razina operater = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Gost);
                    Prava_Razina gost = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Prilagodeno);
                    Prava_Razina prilagodjeno = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    // When nothing is missing, the first pass writes nothing and only the second
                    // pass can add grants.
                    if (missingList.Count > 0)
                    {
                        foreach (var item in missingList)
                        {
                            // Each missing right becomes an active row flagged ObaveznoUcitaj and
                            // tied to this application by Aplikacija_id.
                            Prava_Objekt temp = new Prava_Objekt();
                            temp.Aktivan = true;
                            // Convert.ToByte parses the id string, so "10" gives 10. Only the four
                            // listed ids reach this line, and all of them fit in a byte.
                            temp.Aplikacija_id = Convert.ToByte(softwareId);
                            temp.Naziv = item.Name;
                            temp.ObaveznoUcitaj = true;
                            temp.Objekt_id = item.Code;


                            // The right row is inserted before its grants. If AddRight throws, the
                            // outer catch ends the whole sync, and the remaining missing rights
                            // and the second pass are skipped.
                            DSKorisnickaPrava.AddRight(temp);

                            // Each level's grant has its own empty catch, so a failed insert for
                            // one level does not stop the grants for the other levels or for the
                            // next right.
                            try
                            {
                                // Admin
                                if (admin != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = admin.Id,
                                        Pristup = item.GetAccessRuleByLevel(admin.Sifra),
                                        Citanje = item.GetReadRuleByLevel(admin.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(admin.Sifra)
                                    });
                                }

                            }
                            catch { }
                            try
                            {
                                // Operater
                                if (operater != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = operater.Id,
                                        Pristup = item.GetAccessRuleByLevel(operater.Sifra),
                                        Citanje = item.GetReadRuleByLevel(operater.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(operater.Sifra)
                                    });
                                }
                            }
                            catch { }
                            try
                            {
                                // Gost
                                if (gost != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = gost.Id,
                                        Pristup = item.GetAccessRuleByLevel(gost.Sifra),
                                        Citanje = item.GetReadRuleByLevel(gost.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(gost.Sifra)
                                    });
                                }
                            }
                            catch { }
                            try
                            {
                                // Prilagodjeno
                                if (prilagodjeno != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = prilagodjeno.Id,
                                        Pristup = item.GetAccessRuleByLevel(prilagodjeno.Sifra),
                                        Citanje = item.GetReadRuleByLevel(prilagodjeno.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(prilagodjeno.Sifra)
                                    });
                                }
                            }
                            catch { }
                        }
                    }
                    #endregion
                    #region provjera da ima svaka razina pristupe svim kodovima
                    // The second pass loads every level row, not only the four standard ones, so
                    // any extra level in the database also gets a grant for every catalogue right.
                    List<Prava_Razina> dbRazine = DSKorisnickaPrava.GetListuRazina();

                    foreach (var right in rights)
                    {
                        foreach (var razina in dbRazine)
                        {
                            // Makes one existence query per right and level pair. With R rights
                            // and L levels that is R×L queries; for example, 30 rights and 5
                            // levels make 150 calls. Grants written in the first pass are found
                            // here and not written again.
                            if (!DSKorisnickaPrava.CheckIfPravoExistsByRazinaAndCode(razina.Id, right.Code))
                            {
                                // This insert has no try of its own, so a failure here aborts the
                                // remaining pairs through the outer catch.
                                DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                {
                                    Objekt_id = right.Code,
                                    Razina_id = razina.Id,
                                    Pristup = right.GetAccessRuleByLevel(razina.Sifra),
                                    Citanje = right.GetReadRuleByLevel(razina.Sifra),
                                    Pisanje = right.GetWriteRuleByLevel(razina.Sifra)
                                });
                            }
                        }
                    }
                    #endregion
	            }
                else if (softwareId == "9")
                {
                    #region add missing record rights
                    List<VizitRight> missingList = new List<VizitRight>();
                    // Runs the same two passes as the branch for "2", using this catalogue
                    // instead.
                    List<VizitRight> rights = GarveVexRights.vizitPutniRights;

                    List<Prava_Objekt> baseRights = DSKorisnickaPrava.GetListuPravaByAppID(softwareId);
                    foreach (VizitRight rite in rights)
                    {
                        // Matches on both Objekt_id and Aplikacija_id, and Convert.ToByte runs
                        // again for each row examined.
                        var item = baseRights.Where(x => x.Objekt_id == rite.Code && x.Aplikacija_id == Convert.ToByte(softwareId)).FirstOrDefault();
                        if (item == null)
                        {
                            missingList.Add(rite);
                        }
                    }

                    int razinaSifra = ((int)AccountLevelsEnum.Administrator);
                    Prava_Razina admin = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Operater);
                    Prava_Razina operater = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Gost);
                    Prava_Razina gost = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Prilagodeno);
                    Prava_Razina prilagodjeno = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    if (missingList.Count > 0)
                    {
                        foreach (var item in missingList)
                        {
                            Prava_Objekt temp = new Prava_Objekt();
                            temp.Aktivan = true;
                            temp.Aplikacija_id = Convert.ToByte(softwareId);
                            temp.Naziv = item.Name;
                            temp.ObaveznoUcitaj = true;
                            temp.Objekt_id = item.Code;


                            // As in the first branch, a failure in AddRight ends the sync, while
                            // grant failures below are caught per level.
                            DSKorisnickaPrava.AddRight(temp);

                            try
                            {
                                // Admin
                                if (admin != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = admin.Id,
                                        Pristup = item.GetAccessRuleByLevel(admin.Sifra),
                                        Citanje = item.GetReadRuleByLevel(admin.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(admin.Sifra)
                                    });
                                }

                            }
                            catch { }
                            try
                            {
                                // Operater
                                if (operater != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = operater.Id,
                                        Pristup = item.GetAccessRuleByLevel(operater.Sifra),
                                        Citanje = item.GetReadRuleByLevel(operater.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(operater.Sifra)
                                    });
                                }
                            }
                            catch { }
                            try
                            {
                                // Gost
                                if (gost != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = gost.Id,
                                        Pristup = item.GetAccessRuleByLevel(gost.Sifra),
                                        Citanje = item.GetReadRuleByLevel(gost.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(gost.Sifra)
                                    });
                                }
                            }
                            catch { }
                            try
                            {
                                // Prilagodjeno
                                if (prilagodjeno != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = prilagodjeno.Id,
                                        Pristup = item.GetAccessRuleByLevel(prilagodjeno.Sifra),
                                        Citanje = item.GetReadRuleByLevel(prilagodjeno.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(prilagodjeno.Sifra)
                                    });
                                }
                            }
                            catch { }
                        }
                    }
                    #endregion
                    #region provjera da ima svaka razina pristupe svim kodovima
                    // Here too, the check covers every level row in the database, each paired with
                    // every code in this catalogue.
                    List<Prava_Razina> dbRazine = DSKorisnickaPrava.GetListuRazina();

                    foreach (var right in rights)
                    {
                        foreach (var razina in dbRazine)
                        {
                            if (!DSKorisnickaPrava.CheckIfPravoExistsByRazinaAndCode(razina.Id, right.Code))
                            {
                                DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                {
                                    Objekt_id = right.Code,
                                    Razina_id = razina.Id,
                                    Pristup = right.GetAccessRuleByLevel(razina.Sifra),
                                    Citanje = right.GetReadRuleByLevel(razina.Sifra),
                                    Pisanje = right.GetWriteRuleByLevel(razina.Sifra)
                                });
                            }
                        }
                    }
                    #endregion
                }
                else if (softwareId == "10")
                {
                    #region add missing record rights
                    List<VizitRight> missingList = new List<VizitRight>();
                    // Runs the same two passes again, with this catalogue and Aplikacija_id 10.
                    List<VizitRight> rights = VelbeTiaRights.vizitPutniRights;

                    List<Prava_Objekt> baseRights = DSKorisnickaPrava.GetListuPravaByAppID(softwareId);
                    foreach (VizitRight rite in rights)
                    {
                        // Present means the same Objekt_id under Aplikacija_id 10.
                        var item = baseRights.Where(x => x.Objekt_id == rite.Code && x.Aplikacija_id == Convert.ToByte(softwareId)).FirstOrDefault();
                        if (item == null)
                        {
                            missingList.Add(rite);
                        }
                    }

                    int razinaSifra = ((int)AccountLevelsEnum.Administrator);
                    Prava_Razina admin = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Operater);
                    Prava_Razina operater = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Gost);
                    Prava_Razina gost = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Prilagodeno);
                    Prava_Razina prilagodjeno = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    if (missingList.Count > 0)
                    {
                        foreach (var item in missingList)
                        {
                            Prava_Objekt temp = new Prava_Objekt();
                            temp.Aktivan = true;
                            temp.Aplikacija_id = Convert.ToByte(softwareId);
                            temp.Naziv = item.Name;
                            temp.ObaveznoUcitaj = true;
                            temp.Objekt_id = item.Code;


                            // Inserted before its four grants, in the same order as the branches
                            // above.
                            DSKorisnickaPrava.AddRight(temp);

                            try
                            {
                                // Admin
                                if (admin != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = admin.Id,
                                        Pristup = item.GetAccessRuleByLevel(admin.Sifra),
                                        Citanje = item.GetReadRuleByLevel(admin.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(admin.Sifra)
                                    });
                                }

                            }
                            catch { }
                            try
                            {
                                // Operater
                                if (operater != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = operater.Id,
                                        Pristup = item.GetAccessRuleByLevel(operater.Sifra),
                                        Citanje = item.GetReadRuleByLevel(operater.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(operater.Sifra)
                                    });
                                }
                            }
                            catch { }
                            try
                            {
                                // Gost
                                if (gost != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = gost.Id,
                                        Pristup = item.GetAccessRuleByLevel(gost.Sifra),
                                        Citanje = item.GetReadRuleByLevel(gost.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(gost.Sifra)
                                    });
                                }
                            }
                            catch { }
                            try
                            {
                                // Prilagodjeno
                                if (prilagodjeno != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = prilagodjeno.Id,
                                        Pristup = item.GetAccessRuleByLevel(prilagodjeno.Sifra),
                                        Citanje = item.GetReadRuleByLevel(prilagodjeno.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(prilagodjeno.Sifra)
                                    });
                                }
                            }
                            catch { }
                        }
                    }
                    #endregion
                    #region provjera da ima svaka razina pristupe svim kodovima
                    // Loads all levels for the completeness pass over this catalogue.
                    List<Prava_Razina> dbRazine = DSKorisnickaPrava.GetListuRazina();

                    foreach (var right in rights)
                    {
                        foreach (var razina in dbRazine)
                        {
                            if (!DSKorisnickaPrava.CheckIfPravoExistsByRazinaAndCode(razina.Id, right.Code))
                            {
                                DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                {
                                    Objekt_id = right.Code,
                                    Razina_id = razina.Id,
                                    Pristup = right.GetAccessRuleByLevel(razina.Sifra),
                                    Citanje = right.GetReadRuleByLevel(razina.Sifra),
                                    Pisanje = right.GetWriteRuleByLevel(razina.Sifra)
                                });
                            }
                        }
                    }
                    #endregion
                }
                else if (softwareId == "7")
                {
                    #region add missing record rights
                    List<VizitRight> missingList = new List<VizitRight>();
                    // Runs the same two passes again, with this catalogue and Aplikacija_id 7.
                    List<VizitRight> rights = VizitProtokolRights.vizitProtokolRights;

                    List<Prava_Objekt> baseRights = DSKorisnickaPrava.GetListuPravaByAppID(softwareId);
                    foreach (VizitRight rite in rights)
                    {
                        // Present means the same Objekt_id under Aplikacija_id 7.
                        var item = baseRights.Where(x => x.Objekt_id == rite.Code && x.Aplikacija_id == Convert.ToByte(softwareId)).FirstOrDefault();
                        if (item == null)
                        {
                            missingList.Add(rite);
                        }
                    }

                    int razinaSifra = ((int)AccountLevelsEnum.Administrator);
                    Prava_Razina admin = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Operater);
                    Prava_Razina operater = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Gost);
                    Prava_Razina gost = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    razinaSifra = ((int)AccountLevelsEnum.Prilagodeno);
                    Prava_Razina prilagodjeno = DSKorisnickaPrava.GetPravaRazinabyLevelCode(razinaSifra.ToString());
                    if (missingList.Count > 0)
                    {
                        foreach (var item in missingList)
                        {
                            Prava_Objekt temp = new Prava_Objekt();
                            temp.Aktivan = true;
                            temp.Aplikacija_id = Convert.ToByte(softwareId);
                            temp.Naziv = item.Name;
                            temp.ObaveznoUcitaj = true;
                            temp.Objekt_id = item.Code;


                            // Inserted before its four grants, and any failure here ends the sync.
                            DSKorisnickaPrava.AddRight(temp);

                            try
                            {
                                // Admin
                                if (admin != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = admin.Id,
                                        Pristup = item.GetAccessRuleByLevel(admin.Sifra),
                                        Citanje = item.GetReadRuleByLevel(admin.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(admin.Sifra)
                                    });
                                }

                            }
                            catch { }
                            try
                            {
                                // Operater
                                if (operater != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = operater.Id,
                                        Pristup = item.GetAccessRuleByLevel(operater.Sifra),
                                        Citanje = item.GetReadRuleByLevel(operater.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(operater.Sifra)
                                    });
                                }
                            }
                            catch { }
                            try
                            {
                                // Gost
                                if (gost != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = gost.Id,
                                        Pristup = item.GetAccessRuleByLevel(gost.Sifra),
                                        Citanje = item.GetReadRuleByLevel(gost.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(gost.Sifra)
                                    });
                                }
                            }
                            catch { }
                            try
                            {
                                // Prilagodjeno
                                if (prilagodjeno != null)
                                {
                                    DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                    {
                                        Objekt_id = temp.Objekt_id,
                                        Razina_id = prilagodjeno.Id,
                                        Pristup = item.GetAccessRuleByLevel(prilagodjeno.Sifra),
                                        Citanje = item.GetReadRuleByLevel(prilagodjeno.Sifra),
                                        Pisanje = item.GetWriteRuleByLevel(prilagodjeno.Sifra)
                                    });
                                }
                            }
                            catch { }
                        }
                    }
                    #endregion
                    #region provjera da ima svaka razina pristupe svim kodovima
                    // Loads all levels for the completeness pass over this catalogue.
                    List<Prava_Razina> dbRazine = DSKorisnickaPrava.GetListuRazina();

                    foreach (var right in rights)
                    {
                        foreach (var razina in dbRazine)
                        {
                            if (!DSKorisnickaPrava.CheckIfPravoExistsByRazinaAndCode(razina.Id, right.Code))
                            {
                                DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()
                                {
                                    Objekt_id = right.Code,
                                    Razina_id = razina.Id,
                                    Pristup = right.GetAccessRuleByLevel(razina.Sifra),
                                    Citanje = right.GetReadRuleByLevel(razina.Sifra),
                                    Pisanje = right.GetWriteRuleByLevel(razina.Sifra)
                                });
                            }
                        }
                    }
                    #endregion
                }
                #endregion
            }
            catch { }
        }



        #region Checking Rights
        /// <summary>
        /// Selects which check CheckAccess runs. None, and any value that is not a declared member,
        /// is refused.
        /// </summary>
        public enum CheckLevels
        {
            None = -1,
            Access = 0,
            Read = 1,
            Write = 2,
            /// <summary>
            /// Alias with the same value 0 as Access, so CheckAccess treats Zabrana exactly like
            /// Access.
            /// </summary>
            Zabrana = Access,
            /// <summary>
            /// Alias with the same value 1 as Read, so CheckAccess runs the read check for VIEW.
            /// </summary>
            VIEW = Read
        }


        #region Special right cases

        /// <summary>
        /// Method that gets rigth for special case defined in database
        /// </summary>
        /// <param name="razinaSifra"></param>
        /// <param name="listaPosebnihSlucajeva"></param>
        /// <returns></returns>
        private DynamicRightsClass GetSpecialRightClass(string razinaSifra, List<DynamicRightsClass> listaPosebnihSlucajeva = null)
        {
            // Maps the level code to an enum value: "1" to Administrator, "2" to Operater, "3" to
            // Gost and "5" to Prilagodeno. Every other code, including "4" or null, falls to
            // Prilagodeno. For example, a caller passing level "7" gets whatever entry the list
            // holds for Prilagodeno.
            try
            {
                AccountLevelsEnum razinaE = AccountLevelsEnum.None;

                switch (razinaSifra)
                {
                    case "1": razinaE = AccountLevelsEnum.Administrator; break;
                    case "2": razinaE = AccountLevelsEnum.Operater; break;
                    case "3": razinaE = AccountLevelsEnum.Gost; break;
                    case "5": razinaE = AccountLevelsEnum.Prilagodeno; break;
                    default: razinaE = AccountLevelsEnum.Prilagodeno; break;
                }

                // The list is optional. Without it no special case applies, and the checks fall
                // back to OptionsList.
                if (listaPosebnihSlucajeva == null)
                {
                    return null;
                }
                else
                {
                    // Only the level takes part in the match, not the option code being checked.
                    // One entry therefore decides every code for that level, and the first entry
                    // wins if several share a level.
                    DynamicRightsClass posebanObjekt = listaPosebnihSlucajeva.Where(x => x.RazinaSifra == razinaE).FirstOrDefault();

                    // Writes a console line whenever a special case matches.
                    if (posebanObjekt != null) Console.WriteLine("Svasta!!");

                    return posebanObjekt;
                }
            }
            catch (Exception ex)
            {
                // On any exception the message and a blank line go to the console, and null is
                // returned. The caller then proceeds as if no special case existed.
                Console.WriteLine(ex.Message);
                Console.WriteLine("");
                return null;
            }
        }

        #endregion
        #region write

        /// <summary>
        /// Methot that retrun true or false if user has permision to write specific code
        /// </summary>
        /// <param name="typeOfLevel"></param>
        /// <param name="specificOptionCode"></param>
        /// <returns></returns>
        private bool CheckWriteOption(string typeOfLevel, string specificOptionCode, List<DynamicRightsClass> listaPosebnihSlucajeva = null, bool superadmin = false)
        {
            // Decides write permission in a fixed order: superadmin, then the special-case entry
            // for the level, then the OptionsList entry. A matching special case wins even when
            // OptionsList has an entry for the code, and its Write flag is returned without
            // looking at its Access flag.
            try
            {

                // particular special account for admin ROOT
                if (superadmin)
                {
                    return true;
                }


                // Both account type and option code are lowercased, so "Admin" with "ABC1" matches
                // an entry stored as "admin" with "abc1". Once the list is non-empty, a null
                // argument or a null field in an entry throws inside the lambda, and the catch
                // turns that into false.
                RightsClass currRight = OptionsList.Where(x =>
                    x.TypeOfAccount.ToLower() == typeOfLevel.ToLower() &&
                    x.SpecificOptionCode.ToLower() == specificOptionCode.ToLower())
                    .FirstOrDefault();

                // Method that gets rigth for special case defined in database
                DynamicRightsClass spefcial = GetSpecialRightClass(typeOfLevel, listaPosebnihSlucajeva);

                // if right found in special dynamic rigth table get that permission
                if (spefcial != null)
                {
                    return spefcial.Write;
                }


                // if code not defined return allways true for admin
                if (currRight == null)
                {
                    #region depratcated RETURN FOR EXISTANCE F NOT DEFINED SPEIAL CODE

                    // This comparison is case-sensitive, unlike the lookup above. The level code
                    // must equal AccLevels.Administrator exactly for an unlisted code to pass.
                    if (typeOfLevel == AccLevels.Administrator)
                        return true;

                    return false;

                    #endregion
                }


                // Access gates Write, so an entry with Write true but Access false is denied.
                if (!currRight.Access)
                {
                    return false;
                }

                if (currRight.Write)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                // Any exception counts as no permission.
                return false;
            }

        }

        #endregion
        #region read

        /// <summary>
        /// Methot that retrun true or false if user has permision to read specific code
        /// </summary>
        /// <param name="typeOfLevel"></param>
        /// <param name="specificOptionCode"></param>
        /// <returns></returns>
        private bool CheckReadOption(string typeOfLevel, string specificOptionCode, List<DynamicRightsClass> listaPosebnihSlucajeva = null, bool superadmin = false)
        {
            // Follows the same order as the write check. It returns the special case's Read flag,
            // or, for a listed code, true only when both Access and Read are set.
            try
            {

                // particular special account for admin ROOT
                if (superadmin)
                {
                    return true;
                }


                RightsClass currRight = OptionsList.Where(x =>
                    x.TypeOfAccount.ToLower() == typeOfLevel.ToLower() &&
                    x.SpecificOptionCode.ToLower() == specificOptionCode.ToLower())
                    .FirstOrDefault();


                // Method that gets rigth for special case defined in database
                DynamicRightsClass spefcial = GetSpecialRightClass(typeOfLevel, listaPosebnihSlucajeva);

                // if right found in special dynamic rigth table get that permission
                if (spefcial != null)
                {
                    return spefcial.Read;
                }




                // if code not defined return allways true for admin
                if (currRight == null)
                {
                    #region depratcated RETURN FOR EXISTANCE F NOT DEFINED SPEIAL CODE

                    // An unlisted code is readable only for the exact administrator level code.
                    if (typeOfLevel == AccLevels.Administrator)
                        return true;

                    return false;

                    #endregion
                }


                if (!currRight.Access)
                {
                    return false;
                }

                // Read on its own is not enough, because the Access test above must pass first.
                if (currRight.Read)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                // Any exception counts as no permission.
                return false;
            }

        }

        #endregion
        #region has rights

        /// <summary>
        /// Methot that retrun true or false if user has permision to use specific part 
        /// </summary>
        /// <param name="typeOfLevel"></param>
        /// <param name="specificOptionCode"></param>
        /// <returns></returns>
        private bool CheckHasRightsOption(string typeOfLevel, string specificOptionCode = "", List<DynamicRightsClass> listaPosebnihSlucajeva = null, bool superadmin = false)
        {
            // The access-only variant: the special case's Access flag wins, and a listed entry
            // passes when Access is set, whatever its Read and Write flags.
            try
            {

                // particular special account for admin ROOT
                if (superadmin)
                {
                    return true;
                }



                RightsClass currRight = OptionsList.Where(x =>
                   x.TypeOfAccount.ToLower() == typeOfLevel.ToLower() &&
                   x.SpecificOptionCode.ToLower() == specificOptionCode.ToLower())
                   .FirstOrDefault();


                // Method that gets rigth for special case defined in database
                DynamicRightsClass spefcial = GetSpecialRightClass(typeOfLevel, listaPosebnihSlucajeva);

                // if right found in special dynamic rigth table get that permission
                if (spefcial != null)
                {
                    return spefcial.Access;
                }




                // if code not defined return allways true for admin
                if (currRight == null)
                {
                    #region depratcated RETURN FOR EXISTANCE F NOT DEFINED SPEIAL CODE

                    // An unlisted code again passes only for the exact administrator level code.
                    if (typeOfLevel == AccLevels.Administrator)
                        return true;

                    return false;

                    #endregion
                }


                if (!currRight.Access)
                {
                    return false;
                }

                // Reaching here means the entry exists and Access is set, so its Read and Write
                // flags are not consulted.
                return true;
            }
            catch
            {
                // Any exception counts as no permission.
                return false;
            }

        }

        #endregion

        /// <summary>
        /// Generalni metod za provjeru prava pristupa na osnovu zadanog argumenta
        /// Sa dozvolom je Access dozvoljen 
        /// Read se podrazumjeva da može vidjeti stranicu 
        /// i Write je da može unistiti resurs
        /// </summary>
        /// <param name="level"></param>
        /// <param name="accountLevelCode"></param>
        /// <param name="specificOptionCode"></param>
        /// <returns></returns>
        public bool CheckAccess(string accountLevelCode, CheckLevels level, string specificOptionCode = "", List<DynamicRightsClass> listaPosebnihSlucajeva = null, bool superadmin = false)
        {
            // For example, CheckAccess("2", CheckLevels.Write, "X") with no special list and no
            // OptionsList entry for "2" and "x" returns true only if "2" equals
            // AccLevels.Administrator. A cast such as (CheckLevels)7 reaches default and returns
            // false.
            switch (level)
            {
                // None, value -1, refuses even when superadmin is true, because the flag is only
                // consulted inside the three checks.
                case CheckLevels.None:
                    return false;
                case CheckLevels.Access:
                    return CheckHasRightsOption(accountLevelCode, specificOptionCode, listaPosebnihSlucajeva, superadmin);
                case CheckLevels.Read:
                    return CheckReadOption(accountLevelCode, specificOptionCode, listaPosebnihSlucajeva, superadmin);
                case CheckLevels.Write:
                    return CheckWriteOption(accountLevelCode, specificOptionCode, listaPosebnihSlucajeva, superadmin);
                default:
                    return false;
            }
        }



        #endregion


        #region special users like administrator

        /// <summary>
        /// Metode to check if specific user is admin level
        /// </summary>
        /// <param name="levelCode"></param>
        /// <returns></returns>
        public bool CheckIsAdmin(string levelCode)
        {
            // Only the exact string "1" counts as admin, so "01", " 1" or null return false. This
            // agrees with the "1" case in GetSpecialRightClass but does not consult AccLevels.
            try
            {
                if (levelCode == "1")
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion

    }

    /// <summary>
    /// Holds three marker strings with the defaults n, r and w, and each can be replaced through
    /// its property. An instance is created by URightsControlClass and exposed there as SecLevels.
    /// </summary>
    public class SecurityLevels
    {
        private string _noRights = "n";
        private string _read = "r";
        private string _write = "w";

        public string NoRights
        {
            get { return _noRights; }
            set { _noRights = value; }
        }

        public string Read
        {
            get { return _read; }
            set { _read = value; }
        }

        public string Write
        {
            get { return _write; }
            set { _write = value; }
        }



    }
}
