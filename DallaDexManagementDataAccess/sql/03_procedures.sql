-- Management database: procedures and triggers. The code calls the procedures as
-- {CALL name(?,...)}, binding arguments by position. Application errors are raised as
-- SIGNAL ... MYSQL_ERRNO = 50000 + n (Db_System_Options.db_msg_offset is -50000), n being the
-- number the console tests (3360 duplicate package file, 3380 package GUID of another package,
-- 3384 duplicate version number).

DELIMITER //

-- Adds a data source; its new id comes back in p_data_source_id.
CREATE PROCEDURE sp_SFTadddatasource(
	OUT p_data_source_id INT,
	IN p_data_source_type VARCHAR(10),
	IN p_odbc_driver VARCHAR(64),
	IN p_username VARCHAR(256),
	IN p_password VARCHAR(512),
	IN p_hostname VARCHAR(256),
	IN p_port INT,
	IN p_service_name VARCHAR(64))
BEGIN
	INSERT INTO Data_Sources(data_source_type, odbc_driver, username, password, hostname, port, service_name)
		VALUES (p_data_source_type, p_odbc_driver, p_username, p_password, p_hostname, p_port, p_service_name);
	SET p_data_source_id = LAST_INSERT_ID();
END //

-- Adds a file type; its new id comes back in p_id.
CREATE PROCEDURE sp_SFTaddfiletype(
	OUT p_id INT,
	IN p_name VARCHAR(64),
	IN p_progid VARCHAR(256),
	IN p_icon_file VARCHAR(512),
	IN p_edit_flags INT)
BEGIN
	INSERT INTO File_Types(name, progid, icon_file, edit_flags)
		VALUES (p_name, p_progid, p_icon_file, p_edit_flags);
	SET p_id = LAST_INSERT_ID();
END //

-- Adds the lineage entries a package lacks, from two matching comma lists of version numbers
-- and version GUIDs ("1,2,3" and "<guid1>,<guid2>,<guid3>"). Either list may be null or empty.
CREATE PROCEDURE sp_SFTaddlineage(
	IN p_package_id INT,
	IN p_numbers TEXT,
	IN p_guids TEXT)
BEGIN
	DECLARE v_i INT DEFAULT 1;
	DECLARE v_count INT;
	DECLARE v_number INT;
	DECLARE v_guid CHAR(36);
	IF p_numbers IS NOT NULL AND p_numbers <> '' THEN
		SET v_count = LENGTH(p_numbers) - LENGTH(REPLACE(p_numbers, ',', '')) + 1;
		WHILE v_i <= v_count DO
			SET v_number = CAST(TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(p_numbers, ',', v_i), ',', -1)) AS INT);
			SET v_guid = NULL;
			IF p_guids IS NOT NULL AND p_guids <> '' THEN
				SET v_guid = NULLIF(TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(p_guids, ',', v_i), ',', -1)), '');
			END IF;
			IF NOT EXISTS (SELECT 1 FROM Package_Version_Lineage WHERE package_id = p_package_id AND version_number = v_number) THEN
				INSERT INTO Package_Version_Lineage(package_id, version_number, version_guid)
					VALUES (p_package_id, v_number, v_guid);
			END IF;
			SET v_i = v_i + 1;
		END WHILE;
	END IF;
END //

-- Creates a package, its first version and its lineage. A duplicate name or GUID is left to
-- UK_PACKAGES_1 / UK_PACKAGES_2, except that a GUID held by another package raises 3380.
CREATE PROCEDURE sp_SFTaddpackage(
	IN p_package_guid CHAR(36),
	IN p_name VARCHAR(64),
	IN p_version_number INT,
	IN p_version_guid CHAR(36),
	IN p_belvofen_file VARCHAR(512),
	IN p_create_date DATETIME,
	IN p_version_number_lineage TEXT,
	IN p_version_lineage_guid TEXT,
	IN p_import BOOLEAN)
BEGIN
	DECLARE v_package_id INT;
	IF EXISTS (SELECT 1 FROM Package_Versions WHERE belvofen_file = p_belvofen_file) THEN
		SIGNAL SQLSTATE '45000' SET MYSQL_ERRNO = 53360, MESSAGE_TEXT = 'The package file is already used by another package version.';
	END IF;
	IF EXISTS (SELECT 1 FROM Packages WHERE package_guid = p_package_guid) THEN
		SIGNAL SQLSTATE '45000' SET MYSQL_ERRNO = 53380, MESSAGE_TEXT = 'The package GUID belongs to another package.';
	END IF;
	INSERT INTO Packages(package_guid, name) VALUES (p_package_guid, p_name);
	SET v_package_id = LAST_INSERT_ID();
	INSERT INTO Package_Versions(version_number, package_id, version_guid, belvofen_file, create_date)
		VALUES (p_version_number, v_package_id, p_version_guid, p_belvofen_file, p_create_date);
	CALL sp_SFTaddlineage(v_package_id, p_version_number_lineage, p_version_lineage_guid);
END //

-- Adds a version to the package with the given GUID, and the lineage entries it brings.
CREATE PROCEDURE sp_SFTaddpackageversion(
	IN p_package_guid CHAR(36),
	IN p_version_number INT,
	IN p_version_guid CHAR(36),
	IN p_belvofen_file VARCHAR(512),
	IN p_create_date DATETIME,
	IN p_version_lineage_numbers TEXT,
	IN p_version_lineage TEXT)
BEGIN
	DECLARE v_package_id INT;
	SELECT package_id INTO v_package_id FROM Packages WHERE package_guid = p_package_guid;
	IF v_package_id IS NULL OR EXISTS (SELECT 1 FROM Package_Versions WHERE version_guid = p_version_guid AND package_id <> v_package_id) THEN
		SIGNAL SQLSTATE '45000' SET MYSQL_ERRNO = 53380, MESSAGE_TEXT = 'The package GUID or version GUID belongs to another package.';
	END IF;
	IF EXISTS (SELECT 1 FROM Package_Versions WHERE package_id = v_package_id AND version_number = p_version_number) THEN
		SIGNAL SQLSTATE '45000' SET MYSQL_ERRNO = 53384, MESSAGE_TEXT = 'The package already has this version number.';
	END IF;
	IF EXISTS (SELECT 1 FROM Package_Versions WHERE belvofen_file = p_belvofen_file) THEN
		SIGNAL SQLSTATE '45000' SET MYSQL_ERRNO = 53360, MESSAGE_TEXT = 'The package file is already used by another package version.';
	END IF;
	INSERT INTO Package_Versions(version_number, package_id, version_guid, belvofen_file, create_date)
		VALUES (p_version_number, v_package_id, p_version_guid, p_belvofen_file, p_create_date);
	CALL sp_SFTaddlineage(v_package_id, p_version_lineage_numbers, p_version_lineage);
END //

-- The applications selected by comma lists of group ids and application ids: the listed apps
-- and every app in the listed groups and their nested groups. A group id of 0 or less is the
-- root, which holds every application.
CREATE PROCEDURE sp_SFTgetselectedapps(
	IN p_app_group_ids TEXT,
	IN p_app_ids TEXT)
BEGIN
	SELECT a.app_id, a.name, a.enabled, a.belvofen_file, a.osd_file, a.version, a.icon_file,
		a.lic_group_id, a.server_group_id, a.description, a.app_group_id, a.package_id
	FROM Applications a
	WHERE FIND_IN_SET(a.app_id, p_app_ids)
		OR CONCAT(',', p_app_group_ids, ',') REGEXP ',(-[0-9]+|0),'
		OR a.app_group_id IN (
			WITH RECURSIVE g AS (
				SELECT app_group_id FROM Application_Groups WHERE FIND_IN_SET(app_group_id, p_app_group_ids)
				UNION
				SELECT c.app_group_id FROM Application_Groups c INNER JOIN g ON c.parent_id = g.app_group_id)
			SELECT app_group_id FROM g);
END //

-- Deletes a group with its nested groups and every application in them. The applications are
-- deleted one statement ahead, so that their delete trigger runs.
CREATE PROCEDURE sp_SFTdeleteappgroup(
	IN p_app_group_id INT)
BEGIN
	DELETE FROM Applications WHERE app_group_id IN (
		WITH RECURSIVE g AS (
			SELECT app_group_id FROM Application_Groups WHERE app_group_id = p_app_group_id
			UNION
			SELECT c.app_group_id FROM Application_Groups c INNER JOIN g ON c.parent_id = g.app_group_id)
		SELECT app_group_id FROM g);
	DELETE FROM Application_Groups WHERE app_group_id = p_app_group_id;
END //

-- Deleting an application deletes the file types that only it had actions for.
CREATE TRIGGER TR_APPLICATIONS_DELETE BEFORE DELETE ON Applications FOR EACH ROW
BEGIN
	DELETE FROM File_Types WHERE id IN (SELECT file_type_id FROM File_Type_Actions WHERE app_id = OLD.app_id)
		AND id NOT IN (SELECT file_type_id FROM File_Type_Actions WHERE app_id <> OLD.app_id);
END //

DELIMITER ;
